/*
 * Draws a fan of alternating four-sided rays around a point in the selection, filled solid, filled
 * with a linear gradient or outlined, in either the primary and secondary colours or a run of
 * entries from the current palette. OnCreatePropertyCollection and OnCreateConfigUI build the
 * dialog, and OnSetRenderInfo copies its values into fields, scaled to fractions. OnRender
 * compares those fields with the cached tk/tkb copies and rebuilds the shared ray table tbRay
 * whenever a setting or the seed changed, then copies source pixels and paints every ray clipped
 * to its own rectangles. The table, the Init flag and the static seed are shared by all render
 * calls, so building and painting both run under a lock on the destination Graphics.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Reflection;
using System.Threading;
using PaintDotNet.AppModel;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

namespace LightRaysEffect
{
	[PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Light Rays")]
	public class LightRaysEffectPlugin : PropertyBasedEffect
	{
		/// <summary>
		/// Matches on the English name of the UI culture, so only a neutral culture named exactly
		/// "French" or "Russian" is translated; "French (France)" gets the English text.
		/// </summary>
		public static string StaticName
		{
			get
			{
				return (CICC == "French") ? "Rayons de soleil" : (CICC == "Russian") ? "Лучи света" : "Light Rays";
			}
		}

		public static string StaticDescription
		{
			get
			{
				// Uses the culture code rather than its English name, so "fr" and "ru" match but a
				// specific culture such as "fr-FR" falls to the English default.
				switch (CultureInfo.CurrentUICulture.Name)
				{
					case "fr":
						return "Génère depuis un point (central) de nombreux triangles alternés comme les rayons du soleil.";
					case "ru":
						return "Построение из точки множества чередующихся треугольников наподобие солнечных лучей.";
					default:
						return "Generate from a (central) point lot of alternated triangles as sun rays.";
				}
			}
		}

		public static string StaticCopyright
		{
			get
			{
				return (CICC == "French") ? "Copyright ©2017 par MelraRio\nTous droits réservés." : (CICC == "Russian") ? "Copyright ©MelraRio, 2017\nВсе права защищены." : "Copyright ©2017 by MelraRio\nAll rights reserved.";
			}
		}

		public static Image StaticIcon
		{
			get
			{
				// Loads an embedded resource named relative to this type's namespace, returning a
				// new Bitmap on each read.
				return new Bitmap(typeof(LightRaysEffectPlugin), "LightRays.png");
			}
		}

		public static string SubmenuName
		{
			get
			{
				return "Texture";
			}
		}

		public LightRaysEffectPlugin() : base(StaticName, StaticIcon, SubmenuName, EffectFlags.Configurable)
		{
		}

		/// <summary>
		/// Copies of the settings from the last render, compared in OnRender to detect changes: tk1
		/// rays, tk2/tk3 centre, tk4/tk7 radii, tk5 ray ratio, tk6 gradient ratio, tk8 random
		/// factor, tk9/tk10 palette count and start, tk11 reseed, tk12 rotation. tk9 and tk11 start
		/// at -1, below the minimum of 0 for their properties, so the first render always finds a
		/// change.
		/// </summary>
		public int tk1; public int tk9 = -1; public int tk10 = 1; public int tk11 = -1;
		public double tk2, tk3, tk4, tk5, tk6, tk7, tk8, tk12;
		/// <summary>
		/// True while tbRay matches the current settings and seed; any change sets it false so the
		/// next render rebuilds the table.
		/// </summary>
		public bool Init;
		public bool tkb1, tkb2, tkb4, tkb6, tkb7, tkb8, tkb9;
		/// <summary>
		/// Indexed [ray 1..n, slot, x or y]: slots 0 and 1 are the inner start and end corners, 2
		/// and 3 the outer end and start corners, and slot 4 holds the outer radius and edge angle.
		/// Row 0 only stores the first edge angle.
		/// </summary>
		public double[,,] tbRay;

		/// <summary>
		/// Values as scaled by OnSetRenderInfo, not the raw dialog numbers.
		/// </summary>
		public int NumberOfTheRays, NumberOfColors, StartingColor, Treseed;
		public double CenterXOffset, CenterYOffset, ExternalRadius, RotationAngle, RatioOfTheRays, RatioOfTheGradients, InternalRadius, RandomCoef;
		public bool AntiA, Filld, ColOfS, ColGrd, GrdSwp, GrdRay, Hasard;

		public enum PropertyNames
		{
			NumberOfTheRays,
			CenterXOffset,
			CenterYOffset,
			ExternalRadius,
			RotationAngle,
			RatioOfTheRays,
			RatioOfTheGradients,
			InternalRadius,
			RandomCoef,
			NumberOfColors,
			StartingColor,
			AntiA,
			Filld,
			ColGrd,
			ColOfS,
			GrdSwp,
			GrdRay,
			Hasard,
			Reseed
		}

		/// <summary>
		/// Points at threadRand for the current render and supplies every random draw while the ray
		/// table is built.
		/// </summary>
		public static Random localRand;

		/// <summary>
		/// Properties with an empty display name in OnCreateConfigUI follow the one whose label
		/// names both, e.g. StartingColor after NumberOfColors ("Number / Start"), so this list
		/// order must stay paired with those labels.
		/// </summary>
		protected override PropertyCollection OnCreatePropertyCollection()
		{
			List<Property> list = new List<Property>();
			list.Add(new Int32Property(PropertyNames.NumberOfTheRays, 50, 4, 1000));
			// A count of 0 means use the primary and secondary colours; StartingColor is a
			// one-based palette index up to 96.
			list.Add(new Int32Property(PropertyNames.NumberOfColors, 0, 0, 96));
			list.Add(new Int32Property(PropertyNames.StartingColor, 1, 1, 96));
			list.Add(new DoubleProperty(PropertyNames.CenterXOffset, 0.0, -200.0, 200.0));
			list.Add(new DoubleProperty(PropertyNames.CenterYOffset, 0.0, -200.0, 200.0));
			list.Add(new DoubleProperty(PropertyNames.ExternalRadius, 100.0, 1.0, 1000.0));
			list.Add(new DoubleProperty(PropertyNames.InternalRadius, 0.0, 0.0, 1000.0));
			list.Add(new DoubleProperty(PropertyNames.RotationAngle, 0.0, -180.0, 180.0));
			list.Add(new DoubleProperty(PropertyNames.RatioOfTheRays, 0.0, -100.0, 100.0));
			list.Add(new BooleanProperty(PropertyNames.Hasard, false));
			list.Add(new DoubleProperty(PropertyNames.RandomCoef, 0.0, -300.0, 300.0));
			list.Add(new Int32Property(PropertyNames.Reseed, 1, 0, 100000));
			list.Add(new BooleanProperty(PropertyNames.Filld, true));
			list.Add(new BooleanProperty(PropertyNames.ColGrd, false));
			list.Add(new DoubleProperty(PropertyNames.RatioOfTheGradients, 0.0, -300.0, 300.0));
			list.Add(new BooleanProperty(PropertyNames.GrdSwp, false));
			list.Add(new BooleanProperty(PropertyNames.GrdRay, false));
			list.Add(new BooleanProperty(PropertyNames.ColOfS, false));
			list.Add(new BooleanProperty(PropertyNames.AntiA, true));
			// Each rule makes the first property read-only while the second is false, so gradient
			// options need ColGrd, ColGrd needs Filld, and the random factor and reseed need
			// Hasard.
			List<PropertyCollectionRule> list2 = new List<PropertyCollectionRule>();
			list2.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.ColGrd, PropertyNames.Filld, true));
			list2.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.ColOfS, PropertyNames.ColGrd, true));
			list2.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.RatioOfTheGradients, PropertyNames.ColGrd, true));
			list2.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.GrdSwp, PropertyNames.ColGrd, true));
			list2.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.GrdRay, PropertyNames.ColGrd, true));
			list2.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.RandomCoef, PropertyNames.Hasard, true));
			list2.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.Reseed, PropertyNames.Hasard, true));
			return new PropertyCollection(list, list2);
		}

		protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
		{
			props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
			Version v = Assembly.GetExecutingAssembly().GetName().Version;
			string appendStr = " V" + v.Major + "." + v.Minor + "." + v.Build + "." + v.Revision + "\n\n" + StaticDescription + "\n";
			props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
			props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + appendStr + "\n" + StaticCopyright;
			base.OnCustomizeConfigUIWindowProperties(props);
		}

		protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
		{
			// Empty display names drop a control's own heading so it reads as the second half of
			// the preceding "A / B" label; check boxes get their caption through Description
			// instead.
			ControlInfo cif = PropertyBasedEffect.CreateDefaultConfigUI(props);
			cif.SetPropertyControlValue(PropertyNames.CenterYOffset, ControlInfoPropertyNames.DisplayName, string.Empty);
			cif.SetPropertyControlValue(PropertyNames.StartingColor, ControlInfoPropertyNames.DisplayName, string.Empty);
			cif.SetPropertyControlValue(PropertyNames.AntiA, ControlInfoPropertyNames.DisplayName, string.Empty);
			cif.SetPropertyControlValue(PropertyNames.Filld, ControlInfoPropertyNames.DisplayName, string.Empty);
			cif.SetPropertyControlValue(PropertyNames.ColOfS, ControlInfoPropertyNames.DisplayName, string.Empty);
			cif.SetPropertyControlValue(PropertyNames.ColGrd, ControlInfoPropertyNames.DisplayName, string.Empty);
			cif.SetPropertyControlValue(PropertyNames.GrdSwp, ControlInfoPropertyNames.DisplayName, string.Empty);
			cif.SetPropertyControlValue(PropertyNames.GrdRay, ControlInfoPropertyNames.DisplayName, string.Empty);
			cif.SetPropertyControlValue(PropertyNames.Hasard, ControlInfoPropertyNames.DisplayName, string.Empty);
			cif.SetPropertyControlValue(PropertyNames.InternalRadius, ControlInfoPropertyNames.DisplayName, string.Empty);
			cif.SetPropertyControlValue(PropertyNames.RatioOfTheRays, ControlInfoPropertyNames.DisplayName, string.Empty);
			cif.SetPropertyControlValue(PropertyNames.Reseed, ControlInfoPropertyNames.DisplayName, string.Empty);

			if (CICC == "French")
			{
				cif.SetPropertyControlValue(PropertyNames.NumberOfTheRays, ControlInfoPropertyNames.DisplayName, "Quantité de rayons");
				cif.SetPropertyControlValue(PropertyNames.NumberOfColors, ControlInfoPropertyNames.DisplayName, "Couleur de la palette courante : Nombre / Départ");
				cif.SetPropertyControlValue(PropertyNames.CenterXOffset, ControlInfoPropertyNames.DisplayName, "Position du centre X / Y");
				cif.SetPropertyControlValue(PropertyNames.ExternalRadius, ControlInfoPropertyNames.DisplayName, "Rayon externe / interne");
				cif.SetPropertyControlValue(PropertyNames.RotationAngle, ControlInfoPropertyNames.DisplayName, "Angle de rotation / Ratio des rayons");
				cif.SetPropertyControlValue(PropertyNames.RatioOfTheGradients, ControlInfoPropertyNames.DisplayName, "Rayon du dégradé");
				cif.SetPropertyControlValue(PropertyNames.RandomCoef, ControlInfoPropertyNames.DisplayName, "Facteur du hasard / Contrôle du hasard (0=auto)");
				cif.SetPropertyControlValue(PropertyNames.AntiA, ControlInfoPropertyNames.Description, "Utiliser anti-alias");
				cif.SetPropertyControlValue(PropertyNames.Filld, ControlInfoPropertyNames.Description, "Remplir rayons");
				cif.SetPropertyControlValue(PropertyNames.ColOfS, ControlInfoPropertyNames.Description, "Décaler couleur secondaire");
				cif.SetPropertyControlValue(PropertyNames.ColGrd, ControlInfoPropertyNames.Description, "Remplir avec dégradé couleurs");
				cif.SetPropertyControlValue(PropertyNames.GrdSwp, ControlInfoPropertyNames.Description, "Inverser les dégradés");
				cif.SetPropertyControlValue(PropertyNames.GrdRay, ControlInfoPropertyNames.Description, "Dégradés en tant que rayons");
				cif.SetPropertyControlValue(PropertyNames.Hasard, ControlInfoPropertyNames.Description, "Utiliser hasard");
			}
			else if (CICC == "Russian")
			{
				cif.SetPropertyControlValue(PropertyNames.NumberOfTheRays, ControlInfoPropertyNames.DisplayName, "Количество лучей");
				cif.SetPropertyControlValue(PropertyNames.NumberOfColors, ControlInfoPropertyNames.DisplayName, "Цвета из палитры: Количество / Начальный");
				cif.SetPropertyControlValue(PropertyNames.CenterXOffset, ControlInfoPropertyNames.DisplayName, "Сдвиг центра по X / Y");
				cif.SetPropertyControlValue(PropertyNames.ExternalRadius, ControlInfoPropertyNames.DisplayName, "Радиус: Внешний / Внутренний");
				cif.SetPropertyControlValue(PropertyNames.RotationAngle, ControlInfoPropertyNames.DisplayName, "Угол поворота / Соотношение лучей");
				cif.SetPropertyControlValue(PropertyNames.RatioOfTheGradients, ControlInfoPropertyNames.DisplayName, "Радиус градиента");
				cif.SetPropertyControlValue(PropertyNames.RandomCoef, ControlInfoPropertyNames.DisplayName, "Фактор случайности / Регенерация (0=авто)");
				cif.SetPropertyControlValue(PropertyNames.AntiA, ControlInfoPropertyNames.Description, "Сглаживание");
				cif.SetPropertyControlValue(PropertyNames.Filld, ControlInfoPropertyNames.Description, "Заполнение лучей");
				cif.SetPropertyControlValue(PropertyNames.ColOfS, ControlInfoPropertyNames.Description, "Сдвиг дополнительного цвета");
				cif.SetPropertyControlValue(PropertyNames.ColGrd, ControlInfoPropertyNames.Description, "Заполнение градиентным цветом");
				cif.SetPropertyControlValue(PropertyNames.GrdSwp, ControlInfoPropertyNames.Description, "Инверсия градиента");
				cif.SetPropertyControlValue(PropertyNames.GrdRay, ControlInfoPropertyNames.Description, "Градиентный луч");
				cif.SetPropertyControlValue(PropertyNames.Hasard, ControlInfoPropertyNames.Description, "Использовать случайное значение");
			}
			else
			{
				cif.SetPropertyControlValue(PropertyNames.NumberOfTheRays, ControlInfoPropertyNames.DisplayName, "Quantity of rays");
				cif.SetPropertyControlValue(PropertyNames.NumberOfColors, ControlInfoPropertyNames.DisplayName, "Colors from palette: Number / Start");
				cif.SetPropertyControlValue(PropertyNames.CenterXOffset, ControlInfoPropertyNames.DisplayName, "Center position Offset X / Y");
				cif.SetPropertyControlValue(PropertyNames.ExternalRadius, ControlInfoPropertyNames.DisplayName, "Radius External / Internal");
				cif.SetPropertyControlValue(PropertyNames.RotationAngle, ControlInfoPropertyNames.DisplayName, "Rotation Angle / Ratio of the rays");
				cif.SetPropertyControlValue(PropertyNames.RatioOfTheGradients, ControlInfoPropertyNames.DisplayName, "Radius of gradient");
				cif.SetPropertyControlValue(PropertyNames.RandomCoef, ControlInfoPropertyNames.DisplayName, "Random factor / Reseed (0=auto)");
				cif.SetPropertyControlValue(PropertyNames.AntiA, ControlInfoPropertyNames.Description, "Use anti-aliasing");
				cif.SetPropertyControlValue(PropertyNames.Filld, ControlInfoPropertyNames.Description, "Fill the rays");
				cif.SetPropertyControlValue(PropertyNames.ColOfS, ControlInfoPropertyNames.Description, "Offset secondary color");
				cif.SetPropertyControlValue(PropertyNames.ColGrd, ControlInfoPropertyNames.Description, "Fill with color gradients");
				cif.SetPropertyControlValue(PropertyNames.GrdSwp, ControlInfoPropertyNames.Description, "Swap the gradients");
				cif.SetPropertyControlValue(PropertyNames.GrdRay, ControlInfoPropertyNames.Description, "Draw the gradients as ray");
				cif.SetPropertyControlValue(PropertyNames.Hasard, ControlInfoPropertyNames.Description, "Use random");
			}

            // Shows the double sliders with one decimal place.
            cif.SetPropertyControlValue(PropertyNames.ExternalRadius, ControlInfoPropertyNames.DecimalPlaces, 1);
            cif.SetPropertyControlValue(PropertyNames.InternalRadius, ControlInfoPropertyNames.DecimalPlaces, 1);
            cif.SetPropertyControlValue(PropertyNames.RotationAngle, ControlInfoPropertyNames.DecimalPlaces, 1);
            cif.SetPropertyControlValue(PropertyNames.RatioOfTheRays, ControlInfoPropertyNames.DecimalPlaces, 1);
            cif.SetPropertyControlValue(PropertyNames.RatioOfTheGradients, ControlInfoPropertyNames.DecimalPlaces, 1);
            cif.SetPropertyControlValue(PropertyNames.RandomCoef, ControlInfoPropertyNames.DecimalPlaces, 1);

			return cif;
		}

		protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
		{
			// Copy the user's settings from the effect token to something we can read later							
			NumberOfTheRays = newToken.GetProperty<Int32Property>(PropertyNames.NumberOfTheRays).Value;
			// NumberOfTheRays, NumberOfColors, StartingColor and the booleans are copied
			// unchanged; the doubles below are scaled.
			NumberOfColors = newToken.GetProperty<Int32Property>(PropertyNames.NumberOfColors).Value;
			StartingColor = newToken.GetProperty<Int32Property>(PropertyNames.StartingColor).Value;
			CenterXOffset = newToken.GetProperty<DoubleProperty>(PropertyNames.CenterXOffset).Value;
			CenterYOffset = newToken.GetProperty<DoubleProperty>(PropertyNames.CenterYOffset).Value;
			// Scaling examples: radius 100 becomes 1.0 half-diagonals; ray ratio 100 becomes 0.5;
			// gradient ratio 0 becomes 1.0, 300 becomes 4.0 and -100 becomes 0; random factor 300
			// becomes 3.0.
			ExternalRadius = newToken.GetProperty<DoubleProperty>(PropertyNames.ExternalRadius).Value / 100;
			RotationAngle = newToken.GetProperty<DoubleProperty>(PropertyNames.RotationAngle).Value;
			RatioOfTheRays = newToken.GetProperty<DoubleProperty>(PropertyNames.RatioOfTheRays).Value / 200;
			RatioOfTheGradients = newToken.GetProperty<DoubleProperty>(PropertyNames.RatioOfTheGradients).Value / 100 + 1;
			InternalRadius = newToken.GetProperty<DoubleProperty>(PropertyNames.InternalRadius).Value / 100;
			RandomCoef = newToken.GetProperty<DoubleProperty>(PropertyNames.RandomCoef).Value / 100;			
			AntiA = newToken.GetProperty<BooleanProperty>(PropertyNames.AntiA).Value;
			Filld = newToken.GetProperty<BooleanProperty>(PropertyNames.Filld).Value;
			ColOfS = newToken.GetProperty<BooleanProperty>(PropertyNames.ColOfS).Value;
			ColGrd = newToken.GetProperty<BooleanProperty>(PropertyNames.ColGrd).Value;
			GrdSwp = newToken.GetProperty<BooleanProperty>(PropertyNames.GrdSwp).Value;
			GrdRay = newToken.GetProperty<BooleanProperty>(PropertyNames.GrdRay).Value;
			Hasard = newToken.GetProperty<BooleanProperty>(PropertyNames.Hasard).Value;
			// A reseed value of 0 asks OnRender to pick a seed itself; clearing randgen next makes
			// the first render call choose a seed anew.
			Treseed = newToken.GetProperty<Int32Property>(PropertyNames.Reseed).Value;

			// Re-generate randgen
			randgen = 0;

			//default
			base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
		}

		/// <summary>
		/// Replaced at every render call by a generator seeded with randgen, so rebuilding the
		/// table with the same seed reproduces the same rays.
		/// </summary>
		[ThreadStatic] public static Random threadRand = new Random();
		/// <summary>
		/// randgen is the seed shared by all render calls; 0 means none has been chosen yet.
		/// </summary>
		public static int randgen = 0; public static int initrnd = 0;
		/// <summary>
		/// Read once when the type is initialised; every localised text here is chosen from it.
		/// </summary>
		public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

		/// <summary>
		/// Called for batches of rectangles, possibly from several threads, with startIndex and
		/// length selecting this call's entries in rois.
		/// </summary>
		protected override void OnRender(Rectangle[] rois, int startIndex, int length)
		{
			// Initialization
			Rectangle ROI = EnvironmentParameters.GetSelection(SrcArgs.Surface.Bounds).GetBoundsInt();

			// Half the width and height of the selection bounds, e.g. 200 and 150 for a 400 by 300
			// selection.
			double d1 = (double)(ROI.Right - ROI.Left) / 2;
			double d2 = (double)(ROI.Bottom - ROI.Top) / 2;

			// Without random mode the seed is cleared, so every call picks a seed and rebuilds the
			// table; with it on, the seed survives between calls until OnSetRenderInfo clears it,
			// so all calls of one render share the same rays.
			if (!Hasard) randgen = 0;

			Random rnd = new Random();
			if (randgen == 0)
			{
				if (Treseed == 0)
				{
					// The seed is a random draw bounded by the thread hash mixed with the clock;
					// CompareExchange stores it only if randgen is still 0, so the first thread to
					// get here decides.
					Interlocked.CompareExchange(ref randgen, rnd.Next(1 + Math.Abs(Thread.CurrentThread.GetHashCode() ^ (int)DateTime.Now.Ticks)), 0);
				}
				else
				{
					randgen = Treseed;
				}
				// A new seed makes the existing table stale.
				Init = false;
			}
			threadRand = new Random(randgen);

			// Each comparison below stores the new value and forces a rebuild when a setting
			// differs from the last render.
			if (tk1 != NumberOfTheRays)
			{
				tk1 = NumberOfTheRays;
				Init = false;
			}
			if (tk2 != CenterXOffset)
			{
				tk2 = CenterXOffset;
				Init = false;
			}
			if (tk3 != CenterYOffset)
			{
				tk3 = CenterYOffset;
				Init = false;
			}
			if (tk4 != ExternalRadius)
			{
				tk4 = ExternalRadius;
				Init = false;
			}
			if (tk5 != RatioOfTheRays)
			{
				tk5 = RatioOfTheRays;
				Init = false;
			}
			if (tk6 != RatioOfTheGradients)
			{
				tk6 = RatioOfTheGradients;
				Init = false;
			}
			if (tk7 != InternalRadius)
			{
				tk7 = InternalRadius;
				Init = false;
			}
			if (tk8 != RandomCoef)
			{
				tk8 = RandomCoef;
				Init = false;
			}
			if (tk9 != NumberOfColors)
			{
				tk9 = NumberOfColors;
				Init = false;
			}
			if (tk10 != StartingColor)
			{
				tk10 = StartingColor;
				Init = false;
			}
			if (tk11 != Treseed)
			{
				tk11 = Treseed;
				Init = false;
			}
			if (tk12 != RotationAngle)
			{
				tk12 = RotationAngle;
				Init = false;
			}
			if (tkb1 != AntiA)
			{
				tkb1 = AntiA;
				Init = false;
			}
			if (tkb2 != Filld)
			{
				tkb2 = Filld;
				Init = false;
			}
			if (tkb9 != ColOfS)
			{
				tkb9 = ColOfS;
				Init = false;
			}
			if (tkb4 != ColGrd)
			{
				tkb4 = ColGrd;
				Init = false;
			}
			if (tkb6 != GrdSwp)
			{
				tkb6 = GrdSwp;
				Init = false;
			}
			if (tkb7 != GrdRay)
			{
				tkb7 = GrdRay;
				Init = false;
			}
			if (tkb8 != Hasard)
			{
				tkb8 = Hasard;
				Init = false;
			}

			// In gradient-as-ray mode the ray ratio is capped at ±0.35 (slider ±70). This runs
			// after tk5 is updated, so the cache holds the uncapped value.
			if (GrdRay && Math.Abs(RatioOfTheRays) > 0.35) RatioOfTheRays = 0.35 * Math.Sign(RatioOfTheRays);

			IReadOnlyList<ColorBgra> ReadOnlyListOfPalette = Services.GetService<IPalettesService>().CurrentPalette;
			// Highest one-based palette index in the run, e.g. 4 colours from 3 gives 6 and covers
			// entries 3 to 6; the loop below walks down from it.
			int i = NumberOfColors + StartingColor - 1;

			ColorBgra c1 = EnvironmentParameters.PrimaryColor;
			ColorBgra c2 = EnvironmentParameters.SecondaryColor;
			ColorBgra cc1 = c1;
			ColorBgra cc2 = c2;

			// The toolbar brush width is used only for outlines.
			float WidthOfTheLine = EnvironmentParameters.BrushWidth;


			// An offset of ±50 moves the centre by one half-extent: with d1 = 200 and offset 50,
			// CenterX is 200 and O1 lands on the selection's right edge; ±200 can put it four
			// half-widths away.
			double CenterX = CenterXOffset / 50 * d1, CenterY = CenterYOffset / 50 * d2;
			double O1 = d1 + CenterX + ROI.Left, O2 = d2 + CenterY + ROI.Top;

			bool m;

			// Rounded half extents; their hypotenuse is the half-diagonal the radii scale, e.g.
			// 200 and 150 give 250, so ExternalRadius 1.0 yields re = 250.
			long A = (int)Math.Abs(0.5 + d1), B = (int)Math.Abs(0.5 + d2);
			int n = NumberOfTheRays;

			double re = ExternalRadius * Math.Sqrt(A * A + B * B), re1 = re;
			double ri = InternalRadius * Math.Sqrt(A * A + B * B), ri1 = ri;

			// Angle of one ray slot, e.g. 7.2° for 50 rays; ar shifts the shared edges, e.g. ratio
			// slider 50 gives 0.25 and ar = 0.25 × a0.
			double a0 = 2.0 * Math.PI / n;
			double ar = RatioOfTheRays * a0, ar1 = ar;
			localRand = threadRand;

			double rr = (RotationAngle * Math.PI) / 180;

			// The lock keeps one thread at a time building tbRay and setting Init, so other calls
			// wait and then skip the rebuild.
			lock (DstArgs.Graphics)
			{
			if (!Init)
			{
				Init = true;
				// Row 0 is unused by the drawing loop, so rays occupy rows 1 to n.
				tbRay = new double[n + 1, 5, 2];

				if (Hasard)
				{
					// In random mode the edge shift falls in [0, 2 × ratio × a0) and each radius
					// is scaled by a factor within ±RandomCoef/2 of 1.
					ar1 = a0 * RatioOfTheRays * localRand.NextDouble() * 2;
					re1 = re * (1 + RandomCoef * (localRand.NextDouble() - 0.5));
					ri1 = ri * (1 + RandomCoef * (localRand.NextDouble() - 0.5));
				}
				else
				{
					ar1 = ar;
					re1 = re;
					ri1 = ri;
				}

				// The first edge sits half a slot past angle 0, moved by the shift and the
				// rotation.
				double alpha1 = a0 * 0.5 + ar1 + rr;
				double x1 = re1 * Math.Cos(alpha1) + O1;
				double y1 = re1 * Math.Sin(alpha1) + O2;

				double i1 = ri1 * Math.Cos(alpha1) + O1;
				double j1 = ri1 * Math.Sin(alpha1) + O2;

				// The first edge is kept so the last ray can close the fan onto it.
				double x3 = x1;
				double y3 = y1;
				double i3 = i1;
				double j3 = j1;

				double x2, y2, i2, j2;

				tbRay[0, 4, 1] = alpha1;

				//Part II
				for (int ii = 1; ii <= n; ii++)
				{
					// Even rays draw new radii and shift their end edge forward by ar1, odd rays
					// reuse them and shift back, so widths alternate a0 - 2ar and a0 + 2ar. Ratio
					// slider 50 gives 0.5 × a0 and 1.5 × a0; slider 100 makes the odd rays
					// zero-width.
					m = ii % 2 == 0; // ModeOfTheRays

					if (m)
					{
						if (Hasard)
						{
							ar1 = a0 * RatioOfTheRays * localRand.NextDouble() * 2;
							re1 = re * (1 + RandomCoef * (localRand.NextDouble() - 0.5));
							ri1 = ri * (1 + RandomCoef * (localRand.NextDouble() - 0.5));
						}
						else
						{
							ar1 = ar;
							re1 = re;
							ri1 = ri;
						}

						alpha1 = a0 * (ii + 0.5) + ar1 + rr;

					}
					else
					{
						alpha1 = a0 * (ii + 0.5) - ar1 + rr;
					}

					// The last ray ends on the saved first edge, so the fan closes without a gap
					// or overlap.
					if (ii < n)
					{
						x2 = re1 * Math.Cos(alpha1) + O1;
						y2 = re1 * Math.Sin(alpha1) + O2;

						i2 = ri1 * Math.Cos(alpha1) + O1;
						j2 = ri1 * Math.Sin(alpha1) + O2;
					}
					else
					{
						x2 = x3;
						y2 = y3;
						i2 = i3;
						j2 = j3;
					}

					// Stores the quadrilateral from its start edge (x1, i1) to its end edge (x2,
					// i2), at both inner and outer radius.
					tbRay[ii, 0, 0] = i1;
					tbRay[ii, 0, 1] = j1;
					tbRay[ii, 1, 0] = i2;
					tbRay[ii, 1, 1] = j2;

					tbRay[ii, 2, 0] = x2;
					tbRay[ii, 2, 1] = y2;

					tbRay[ii, 3, 0] = x1;
					tbRay[ii, 3, 1] = y1;

					tbRay[ii, 4, 0] = re1;
					tbRay[ii, 4, 1] = alpha1;

					// The end edge becomes the next ray's start edge, so neighbouring rays share a
					// boundary.
					x1 = x2;
					y1 = y2;

					i1 = i2;
					j1 = j2;
				}
			}
			}

			// The second lock serialises painting, since every call draws through a Graphics on
			// the same destination surface.
			lock (DstArgs.Graphics)
			{
				//Part III
				for (int r = startIndex; r < startIndex + length; r++)
				{
					Rectangle rect = rois[r];
					for (int y = rect.Top; y < rect.Bottom; ++y)
					{
						for (int x = rect.Left; x < rect.Right; ++x)
						{
							// Pixels outside the rays keep the source image, because rays are
							// painted over this copy.
							DstArgs.Surface[x, y] = SrcArgs.Surface[x, y];
						}
					}
				}

				// A fresh Graphics over the destination surface, disposed after the last ray.
				Graphics h = new RenderArgs(DstArgs.Surface).Graphics;
				switch (AntiA)
				{
					case false:
						h.SmoothingMode = SmoothingMode.None;
						break;
					case true:
						h.SmoothingMode = SmoothingMode.AntiAlias;
						break;
					default:
						h.SmoothingMode = SmoothingMode.Default;
						break;
				}

				// All rays are drawn in every call, but clipping to this call's ROIs keeps
				// drawing out of pixels that other calls render.
				Region clipRegion = new Region();
				// A new Region covers everything, so it is emptied before this call's rectangles
				// are added.
				clipRegion.MakeEmpty();
				for (int r = startIndex; r < startIndex + length; r++) clipRegion.Union(rois[r]);
				h.Clip = clipRegion;

				for (int ii = 1; ii <= n; ii++)
				{
					// Without palette colours, even rays fill with the primary colour and odd rays
					// with the secondary, and the gradient colours swap with them.
					if (NumberOfColors == 0)
					{
						m = ii % 2 == 0; // ModeOfTheRays
						if (m)
						{
							cc1 = c1;
							cc2 = c2;
						}
						else
						{
							cc1 = c2;
							cc2 = c1;
						}
					}
					else
					{
						// Steps down through the palette one entry per ray, wrapping back to the
						// top of the run. With ColOfS the second colour lies 16 entries past the
						// first: 3 colours from 1 give pairs (3, 19), (2, 18), (1, 17), then wrap
						// to 3. The modulo keeps indices inside 96 entries, e.g. index 97 reads
						// entry 1.
						if (ColOfS)
						{
							cc2 = ReadOnlyListOfPalette[(i + 15) % 96];
							cc1 = ReadOnlyListOfPalette[(i - 1) % 96];
							i -= 1;
							if (i < StartingColor) i = NumberOfColors + StartingColor - 1;
						}
						else
						{
							// The second colour is the current entry and the first is the next one
							// down, e.g. 3 colours from 1 give pairs (2, 3), (1, 2), (3, 1) as
							// one-based entries.
							cc2 = ReadOnlyListOfPalette[(i - 1) % 96];
							i -= 1;
							if (i < StartingColor) i = NumberOfColors + StartingColor - 1;
							cc1 = ReadOnlyListOfPalette[(i - 1) % 96];
						}
					}

					var Q1 = new PointF((float)tbRay[ii, 0, 0], (float)tbRay[ii, 0, 1]);
					var Q2 = new PointF((float)tbRay[ii, 1, 0], (float)tbRay[ii, 1, 1]);
					var Q3 = new PointF((float)tbRay[ii, 2, 0], (float)tbRay[ii, 2, 1]);
					var Q4 = new PointF((float)tbRay[ii, 3, 0], (float)tbRay[ii, 3, 1]);
					// Corner order traces the outline: inner start, outer start, outer end, inner
					// end.
					PointF[] QQ = new PointF[] { Q1, Q4, Q3, Q2 };

					// The pen reuses the first colour at the brush width and only draws in outline
					// mode.
					SolidBrush b = new SolidBrush(Color.FromArgb(cc1.A, cc1.R, cc1.G, cc1.B));
					Pen p = new Pen(b, WidthOfTheLine);

					if (Filld)
					{
						double p1, p2, p3, p4;

						if (GrdRay)
						{
							// The gradient runs between the ray's two outer corners, across the
							// ray instead of along it.
							p1 = Q3.X; p2 = Q3.Y;
							p3 = Q4.X; p4 = Q4.Y;
						}
						else
						{
							// The gradient axis lies along angle a0*ii+rr through the centre. It uses
							// the mean radius grown by half the random factor, not the ray's own
							// randomised radii.
							double re3 = re * (1d + RandomCoef * 0.5);
							double ri3 = ri * (1d + RandomCoef * 0.5);

							// Both gradient ends lie on the axis at the radii times the gradient
							// ratio, e.g. re = 250 with no random factor and ratio 1.0 puts the
							// outer end 250 pixels out.
							p1 = re3 * RatioOfTheGradients * Math.Cos(a0 * ii + rr) + O1;
							p2 = re3 * RatioOfTheGradients * Math.Sin(a0 * ii + rr) + O2;

							p3 = ri3 * RatioOfTheGradients * Math.Cos(a0 * ii + rr) + O1;
							p4 = ri3 * RatioOfTheGradients * Math.Sin(a0 * ii + rr) + O2;
						}

						var Q5 = new PointF((float)p1, (float)p2);
						var Q6 = new PointF((float)p3, (float)p4);

						// Gradient ends less than 5 pixels apart fall back to a solid fill; ratio
						// slider -100 puts both ends at the centre and always lands here.
						if (Math.Sqrt((Q5.X - Q6.X) * (Q5.X - Q6.X) + (Q5.Y - Q6.Y) * (Q5.Y - Q6.Y)) > 5)
						{
							// The first colour starts at the first point given, so swapping puts
							// it at the outer (or end-corner) point instead of the inner (or
							// start-corner) one.
							if (ColGrd && GrdSwp)
							{
								try
								{
									LinearGradientBrush LGB = new LinearGradientBrush(Q5, Q6, Color.FromArgb(cc1.A, cc1.R, cc1.G, cc1.B), Color.FromArgb(cc2.A, cc2.R, cc2.G, cc2.B));
									h.FillPolygon(LGB, QQ);
									LGB.Dispose();
								}
								catch { } // Avoid GDI+ Error "Parameter not valid"
							}
							else if (ColGrd && !GrdSwp)
							{
								try
								{
									LinearGradientBrush LGB = new LinearGradientBrush(Q6, Q5, Color.FromArgb(cc1.A, cc1.R, cc1.G, cc1.B), Color.FromArgb(cc2.A, cc2.R, cc2.G, cc2.B));
									h.FillPolygon(LGB, QQ);
									LGB.Dispose();
								}
								catch { } // Avoid GDI+ Error "Parameter not valid"
							}
							else
							{
								// Filled without a gradient: one solid colour per ray.
								h.FillPolygon(b, QQ);
							}
						}
						else
						{
							h.FillPolygon(b, QQ);
						}
					}
					else
					{
						// Outline only, using the toolbar brush width.
						h.DrawPolygon(p, QQ);
					}

					// Brush and pen are made per ray, so they are released each iteration.
					b.Dispose();
					p.Dispose();
				}
				h.Dispose();
			}
		}
	}
}
