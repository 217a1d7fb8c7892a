/*
 * Renders a Paint.NET effect that draws a randomly curving, tapering band into the current
 * selection, with optional shapes placed along its sides. OnSetRenderInfo copies the user's
 * settings into instance fields. OnRender copies the source pixels for its regions, fixes a seed
 * shared by all threads, and then calls RenderRI once per region, each time with a thread-local
 * generator reseeded from that seed. RenderRI builds the curve's point arrays into static arrays
 * under a lock, rebuilding only when the settings differ from the cached copy. It then scales
 * those points into the selection and draws clipped to its region, so every region draws the same
 * picture and keeps only its own part of it.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;

namespace VolutesEffect
{
	/// <summary>
	/// Registered in the Render submenu as a configurable effect. The a* fields are per instance,
	/// but the curve geometry, its bounds, the cached settings and the seed are static members
	/// shared by every instance and thread.
	/// </summary>
	[PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Volutes")]
	public sealed class VolutesFx : PropertyBasedEffect
	{
		/// <summary>
		/// Upper bound for the point count. It also sizes the static point arrays, so the tPoints
		/// maximum must not exceed it, or the build loop would index past them. It is reused as the
		/// upper limit of tWidth.
		/// </summary>
		public const int    MaxPoints = 1000;

		/// <summary>
		/// Menu and dialog title. Uses an exact == match of CICC against an English language name,
		/// so it only changes when the culture's English name is exactly that text.
		/// </summary>
		public static string StaticName
		{
			get
			{
				return (CICC == "Russian") ? "Завитки" : "Volutes";
			}
		}

		/// <summary>
		/// Help description keyed on CurrentUICulture.Name. Only a neutral name such as "fr"
		/// matches a case; a specific name such as "fr-FR" falls through to the default text.
		/// </summary>
		public static string StaticDescription
		{
			get
			{
				switch (CultureInfo.CurrentUICulture.Name)
				{
					case "fr":
						return "Générateur complexe de courbes aléatoires avec points (plante, branche, feuille).";
					case "ru":
						return "Complex generator of random curves with points (plant, branch, leaf).";
					default:
						return "Complex generator of random curves with points (plant, branch, leaf).";
				}
			}
		}

		public static string StaticCopyright
		{
			get
			{
				return (CICC == "French") ? "Copyright ©2017 par MelraRio\nTous droits réservés." : ((CICC == "Russian") ? "Copyright ©MelraRio, 2017\nВсе права защищены." : "Copyright ©2017 by MelraRio\nAll rights reserved.");
			}
		}

		/// <summary>
		/// Menu icon, read from the resource property shown here.
		/// </summary>
		public static Bitmap StaticImage
		{
			get
			{
				return Volutes.Resource.Volutes;
			}
		}

		public static string StaticSubMenuName
		{
			get
			{
				return SubmenuNames.Render;
			}
		}

		/// <summary>
		/// Hands the name, icon and submenu to the base class. EffectFlags.Configurable makes the
		/// host show the dialog built by OnCreateConfigUI before rendering.
		/// </summary>
		public VolutesFx()
			: base(StaticName, StaticImage, StaticSubMenuName, EffectFlags.Configurable)
		{
		}

		/// <summary>
		/// Keys shared by the property collection, the dialog labels and OnSetRenderInfo. A member
		/// renamed here must stay consistent in all three places.
		/// </summary>
		public enum PropertyNames
		{
			tPoints,
			tStartAngle,
			tAngle,
			tWidth,
			tLength,
			tSteps,
			tMargin,
			tDist,
			tReseed,
			tLines,
			tDotType,
			tDotMode,
			tDotSize,
			tDotAngle,
			tDot,
			tFit
		}

		/// <summary>
		/// Which side or sides of the band receive shapes. RenderRI compares these as ints and
		/// draws a random mode from the values below Random, so Random must stay the last member.
		/// </summary>
		public enum DotList
		{
			None,
			Left,
			Right,
			Both,
			Altern,
			Random
		}

		/// <summary>
		/// Shape drawn at each decoration point. RenderRI picks a random shape from the nine values
		/// below Random, so Random must stay the last member, and the numeric order drives the
		/// switch in RenderRI.
		/// </summary>
		public enum DotType
		{
			Circle,
			Line,
			Diamon,
			Leaf,
			Square,
			Square2,
			Triangle1,
			Triangle2,
			Triangle3,
			Random
		}

		protected override PropertyCollection OnCreatePropertyCollection()
		{
			// tWidth is a percentage of the segment length and ranges from -1000 to MaxPoints; a
			// negative value places the edge on the other side of the spine. tReseed 0 means a new
			// seed is chosen after every settings change, while any other value reproduces the
			// same curve.
			var props = new List<Property>
			{
				new Int32Property(PropertyNames.tPoints, 150, 4, MaxPoints),
				new DoubleProperty(PropertyNames.tStartAngle, 0, -180, 180),
				new DoubleProperty(PropertyNames.tAngle, 0.75, -180, 180),
				new DoubleProperty(PropertyNames.tMargin, 0, -1000, 1000),
				new Int32Property(PropertyNames.tWidth, 50, -1000, MaxPoints),
				new Int32Property(PropertyNames.tLength, 2, 1, 100),
				new Int32Property(PropertyNames.tSteps, 3, 1, 50),
				new BooleanProperty(PropertyNames.tLines, true),
				StaticListChoiceProperty.CreateForEnum(PropertyNames.tDotMode, DotList.None, false),
				StaticListChoiceProperty.CreateForEnum(PropertyNames.tDotType, DotType.Circle, false),
				new DoubleProperty(PropertyNames.tDotSize, 100, 0.01, 3000),
				new DoubleProperty(PropertyNames.tDotAngle, 0, -180, 180),
				new BooleanProperty(PropertyNames.tDot, true),
				new DoubleProperty(PropertyNames.tDist, 3, -1000, 1000),
				new BooleanProperty(PropertyNames.tFit, false),
				new Int32Property(PropertyNames.tReseed, 35, 0, 100000)
			};
			// Each rule makes its target read-only while the source list equals the given value.
			// The five dot settings are locked while DotMode is None. DotAngle is also locked for
			// Square and for Circle, because RenderRI draws both of those shapes without using the
			// angle.
			var rules = new List<PropertyCollectionRule>
			{
				new ReadOnlyBoundToValueRule<object, StaticListChoiceProperty>(PropertyNames.tDotType, PropertyNames.tDotMode, DotList.None, false),
				new ReadOnlyBoundToValueRule<object, StaticListChoiceProperty>(PropertyNames.tDotSize, PropertyNames.tDotMode, DotList.None, false),
				new ReadOnlyBoundToValueRule<object, StaticListChoiceProperty>(PropertyNames.tDotAngle, PropertyNames.tDotMode, DotList.None, false),
				new ReadOnlyBoundToValueRule<object, StaticListChoiceProperty>(PropertyNames.tDot, PropertyNames.tDotMode, DotList.None, false),
				new ReadOnlyBoundToValueRule<object, StaticListChoiceProperty>(PropertyNames.tDist, PropertyNames.tDotMode, DotList.None, false),
				new ReadOnlyBoundToValueRule<object, StaticListChoiceProperty>(PropertyNames.tDotAngle, PropertyNames.tDotType, DotType.Square, false),
				new ReadOnlyBoundToValueRule<object, StaticListChoiceProperty>(PropertyNames.tDotAngle, PropertyNames.tDotType, DotType.Circle, false)
			};
			return new PropertyCollection(props, rules);
		}

		protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
		{
			// Builds one default control per property, then relabels the controls in French,
			// Russian or English according to CICC.
			var configUI = CreateDefaultConfigUI(props);
			// The three check boxes get an empty display name, so only their Description text, set
			// in each language branch below, appears as the caption.
			configUI.SetPropertyControlValue(PropertyNames.tLines, ControlInfoPropertyNames.DisplayName, string.Empty);
			configUI.SetPropertyControlValue(PropertyNames.tDot, ControlInfoPropertyNames.DisplayName, string.Empty);
			configUI.SetPropertyControlValue(PropertyNames.tFit, ControlInfoPropertyNames.DisplayName, string.Empty);
			// Handles to the two list controls, used below to give each enum value a localized
			// label.
			var dotListProp = configUI.FindControlForPropertyName(PropertyNames.tDotMode);
			var dotTypeProp = configUI.FindControlForPropertyName(PropertyNames.tDotType);

			if (CICC == "French")
			{
				configUI.SetPropertyControlValue(PropertyNames.tPoints, ControlInfoPropertyNames.DisplayName, "Nombre de points");
				configUI.SetPropertyControlValue(PropertyNames.tStartAngle, ControlInfoPropertyNames.DisplayName, "Angle de départ");
				configUI.SetPropertyControlValue(PropertyNames.tAngle, ControlInfoPropertyNames.DisplayName, "Facteur de modification d'angle");
				configUI.SetPropertyControlValue(PropertyNames.tMargin, ControlInfoPropertyNames.DisplayName, "Marge autour");
				configUI.SetPropertyControlValue(PropertyNames.tWidth, ControlInfoPropertyNames.DisplayName, "Epaisseur initiale");
				configUI.SetPropertyControlValue(PropertyNames.tLength, ControlInfoPropertyNames.DisplayName, "Facteur de longueur");
				configUI.SetPropertyControlValue(PropertyNames.tSteps, ControlInfoPropertyNames.DisplayName, "Pas");
				configUI.SetPropertyControlValue(PropertyNames.tLines, ControlInfoPropertyNames.Description, "Remplir les lignes");
				configUI.SetPropertyControlValue(PropertyNames.tDotType, ControlInfoPropertyNames.DisplayName, "Type de gomettes");
				configUI.SetPropertyControlValue(PropertyNames.tDotMode, ControlInfoPropertyNames.DisplayName, "Choix des gomettes");
				configUI.SetPropertyControlValue(PropertyNames.tDot, ControlInfoPropertyNames.Description, "Remplir les gomettes");
				configUI.SetPropertyControlValue(PropertyNames.tDotSize, ControlInfoPropertyNames.DisplayName, "Taille des gomettes");
				configUI.SetPropertyControlValue(PropertyNames.tDotAngle, ControlInfoPropertyNames.DisplayName, "Angle des gomettes");
				configUI.SetPropertyControlValue(PropertyNames.tDist, ControlInfoPropertyNames.DisplayName, "Distance des gomettes");
				configUI.SetPropertyControlValue(PropertyNames.tFit, ControlInfoPropertyNames.Description, "Ajuster à l'image");
				configUI.SetPropertyControlValue(PropertyNames.tReseed, ControlInfoPropertyNames.DisplayName, "Générateur aléatoire (0=hasard)");

				dotListProp.SetValueDisplayName(DotList.None, "Aucune");
				dotListProp.SetValueDisplayName(DotList.Left, "Gauche");
				dotListProp.SetValueDisplayName(DotList.Right, "Droite");
				dotListProp.SetValueDisplayName(DotList.Both, "Deux côtés");
				dotListProp.SetValueDisplayName(DotList.Altern, "Deux côtés alernés");
				dotListProp.SetValueDisplayName(DotList.Random, "Aléatoire");

				dotTypeProp.SetValueDisplayName(DotType.Circle, "Cercle");
				dotTypeProp.SetValueDisplayName(DotType.Diamon, "Losange");
				dotTypeProp.SetValueDisplayName(DotType.Line, "Ligne");
				dotTypeProp.SetValueDisplayName(DotType.Square, "Carré");
				dotTypeProp.SetValueDisplayName(DotType.Triangle1, "Triangle 1");
				dotTypeProp.SetValueDisplayName(DotType.Triangle2, "Triangle 2");
				dotTypeProp.SetValueDisplayName(DotType.Triangle3, "Triangle 3");
				dotTypeProp.SetValueDisplayName(DotType.Square2, "Carré 2");
				dotTypeProp.SetValueDisplayName(DotType.Leaf, "Feuille");
				dotTypeProp.SetValueDisplayName(DotType.Random, "Aléatoire");            
			}
			else if (CICC == "Russian")
			{
				configUI.SetPropertyControlValue(PropertyNames.tPoints, ControlInfoPropertyNames.DisplayName, "Количество точек");
				configUI.SetPropertyControlValue(PropertyNames.tStartAngle, ControlInfoPropertyNames.DisplayName, "Начальный угол");
				configUI.SetPropertyControlValue(PropertyNames.tAngle, ControlInfoPropertyNames.DisplayName, "Коэффициент изменения угла");
				configUI.SetPropertyControlValue(PropertyNames.tMargin, ControlInfoPropertyNames.DisplayName, "Отступ от краев");
				configUI.SetPropertyControlValue(PropertyNames.tWidth, ControlInfoPropertyNames.DisplayName, "Начальная ширина");
				configUI.SetPropertyControlValue(PropertyNames.tLength, ControlInfoPropertyNames.DisplayName, "Коэффициент длины");
				configUI.SetPropertyControlValue(PropertyNames.tSteps, ControlInfoPropertyNames.DisplayName, "Интервал");
				configUI.SetPropertyControlValue(PropertyNames.tLines, ControlInfoPropertyNames.Description, "Заполнение завитков");
				configUI.SetPropertyControlValue(PropertyNames.tDotType, ControlInfoPropertyNames.DisplayName, "Тип украшений");
				configUI.SetPropertyControlValue(PropertyNames.tDotMode, ControlInfoPropertyNames.DisplayName, "Расположение украшений");
				configUI.SetPropertyControlValue(PropertyNames.tDot, ControlInfoPropertyNames.Description, "Заполнение украшений");
				configUI.SetPropertyControlValue(PropertyNames.tDotSize, ControlInfoPropertyNames.DisplayName, "Размер украшений");
				configUI.SetPropertyControlValue(PropertyNames.tDotAngle, ControlInfoPropertyNames.DisplayName, "Угол наклона украшений");
				configUI.SetPropertyControlValue(PropertyNames.tDist, ControlInfoPropertyNames.DisplayName, "Отступ украшений");
				configUI.SetPropertyControlValue(PropertyNames.tFit, ControlInfoPropertyNames.Description, "Уместить в вид");
				configUI.SetPropertyControlValue(PropertyNames.tReseed, ControlInfoPropertyNames.DisplayName, "Генератор случайных чисел (0=случайно)");

				dotListProp.SetValueDisplayName(DotList.None, "Нет");
				dotListProp.SetValueDisplayName(DotList.Left, "Слева");
				dotListProp.SetValueDisplayName(DotList.Right, "Справа");
				dotListProp.SetValueDisplayName(DotList.Both, "Симметрично с двух сторон");
				dotListProp.SetValueDisplayName(DotList.Altern, "Поочередно с двух сторон");
				dotListProp.SetValueDisplayName(DotList.Random, "Случайно");

				dotTypeProp.SetValueDisplayName(DotType.Circle, "Круг");
				dotTypeProp.SetValueDisplayName(DotType.Diamon, "Ромб");
				dotTypeProp.SetValueDisplayName(DotType.Line, "Линия");
				dotTypeProp.SetValueDisplayName(DotType.Square, "Квадрат");
				dotTypeProp.SetValueDisplayName(DotType.Triangle1, "Треугольник 1");
				dotTypeProp.SetValueDisplayName(DotType.Triangle2, "Треугольник 2");
				dotTypeProp.SetValueDisplayName(DotType.Triangle3, "Треугольник 3");
				dotTypeProp.SetValueDisplayName(DotType.Square2, "Квадрат 2");
				dotTypeProp.SetValueDisplayName(DotType.Leaf, "Лист");
				dotTypeProp.SetValueDisplayName(DotType.Random, "Случайный");            
			}
			else
			{ 
				configUI.SetPropertyControlValue(PropertyNames.tPoints, ControlInfoPropertyNames.DisplayName, "Quantity of points");
				configUI.SetPropertyControlValue(PropertyNames.tStartAngle, ControlInfoPropertyNames.DisplayName, "Angle of start");
				configUI.SetPropertyControlValue(PropertyNames.tAngle, ControlInfoPropertyNames.DisplayName, "Angle change factor");
				configUI.SetPropertyControlValue(PropertyNames.tMargin, ControlInfoPropertyNames.DisplayName, "Margin around");
				configUI.SetPropertyControlValue(PropertyNames.tWidth, ControlInfoPropertyNames.DisplayName, "Initial thickness");
				configUI.SetPropertyControlValue(PropertyNames.tLength, ControlInfoPropertyNames.DisplayName, "Length factor");
				configUI.SetPropertyControlValue(PropertyNames.tSteps, ControlInfoPropertyNames.DisplayName, "Steps");
				configUI.SetPropertyControlValue(PropertyNames.tLines, ControlInfoPropertyNames.Description, "Fill the volutes");
				configUI.SetPropertyControlValue(PropertyNames.tDotType, ControlInfoPropertyNames.DisplayName, "Type of dots");
				configUI.SetPropertyControlValue(PropertyNames.tDotMode, ControlInfoPropertyNames.DisplayName, "Choice of dots");
				configUI.SetPropertyControlValue(PropertyNames.tDot, ControlInfoPropertyNames.Description, "Fill the dots");
				configUI.SetPropertyControlValue(PropertyNames.tDotSize, ControlInfoPropertyNames.DisplayName, "Size of the dots");
				configUI.SetPropertyControlValue(PropertyNames.tDotAngle, ControlInfoPropertyNames.DisplayName, "Angle of the dots");
				configUI.SetPropertyControlValue(PropertyNames.tDist, ControlInfoPropertyNames.DisplayName, "Distance of the dots");
				configUI.SetPropertyControlValue(PropertyNames.tFit, ControlInfoPropertyNames.Description, "Adjust to the image");
				configUI.SetPropertyControlValue(PropertyNames.tReseed, ControlInfoPropertyNames.DisplayName, "Random generator (0=random)");

				dotListProp.SetValueDisplayName(DotList.None, "None");
				dotListProp.SetValueDisplayName(DotList.Left, "Left");
				dotListProp.SetValueDisplayName(DotList.Right, "Right");
				dotListProp.SetValueDisplayName(DotList.Both, "Both sides");
				dotListProp.SetValueDisplayName(DotList.Altern, "Both sides 1 on 2");
				dotListProp.SetValueDisplayName(DotList.Random, "Randomized");

				dotTypeProp.SetValueDisplayName(DotType.Circle, "Circle");
				dotTypeProp.SetValueDisplayName(DotType.Diamon, "Diamon");
				dotTypeProp.SetValueDisplayName(DotType.Line, "Line");
				dotTypeProp.SetValueDisplayName(DotType.Square, "Square");
				dotTypeProp.SetValueDisplayName(DotType.Triangle1, "Triangle 1");
				dotTypeProp.SetValueDisplayName(DotType.Triangle2, "Triangle 2");
				dotTypeProp.SetValueDisplayName(DotType.Triangle3, "Triangle 3");
				dotTypeProp.SetValueDisplayName(DotType.Square2, "Square 2");
				dotTypeProp.SetValueDisplayName(DotType.Leaf, "Leaf");
				dotTypeProp.SetValueDisplayName(DotType.Random, "Randomized");
			}
            // tAngle is a small factor (default 0.75), so for every language its slider steps,
            // spin increment and two decimal places are set after the language branch.
            configUI.SetPropertyControlValue(PropertyNames.tAngle, ControlInfoPropertyNames.SliderLargeChange, 0.25);
            configUI.SetPropertyControlValue(PropertyNames.tAngle, ControlInfoPropertyNames.SliderSmallChange, 0.05);
            configUI.SetPropertyControlValue(PropertyNames.tAngle, ControlInfoPropertyNames.UpDownIncrement, 0.01);
            configUI.SetPropertyControlValue(PropertyNames.tAngle, ControlInfoPropertyNames.DecimalPlaces, 2);
            
            return configUI;
		}

		/// <summary>
		/// Copies the token's values into the fields that RenderRI reads. Enum choices are stored
		/// as ints to match the int comparisons used there.
		/// </summary>
		protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
		{
			aPoints = newToken.GetProperty<Int32Property>(PropertyNames.tPoints).Value;
			// The start angle is negated. With image y growing downward, increasing cos/sin angles
			// turn clockwise on screen, so the negation makes a positive setting turn
			// counterclockwise. The value is only used when tReseed is nonzero.
			aStartAngle = (float)-newToken.GetProperty<DoubleProperty>(PropertyNames.tStartAngle).Value;
			aAngle = (float)newToken.GetProperty<DoubleProperty>(PropertyNames.tAngle).Value;
			aMargin = (float)newToken.GetProperty<DoubleProperty>(PropertyNames.tMargin).Value;
			aWidth = newToken.GetProperty<Int32Property>(PropertyNames.tWidth).Value;
			aSteps = newToken.GetProperty<Int32Property>(PropertyNames.tSteps).Value;
			aDist = (float)newToken.GetProperty<DoubleProperty>(PropertyNames.tDist).Value;
			aReseed = newToken.GetProperty<Int32Property>(PropertyNames.tReseed).Value;
			aLines = newToken.GetProperty<BooleanProperty>(PropertyNames.tLines).Value;
			aDotsType = (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.tDotType).Value;
			aDotsMode = (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.tDotMode).Value;
			aDotsSize = (float)newToken.GetProperty<DoubleProperty>(PropertyNames.tDotSize).Value;
			aDotAngle = (float)newToken.GetProperty<DoubleProperty>(PropertyNames.tDotAngle).Value;
			aDots = newToken.GetProperty<BooleanProperty>(PropertyNames.tDot).Value;
			aFit = newToken.GetProperty<BooleanProperty>(PropertyNames.tFit).Value;
			aLength = newToken.GetProperty<Int32Property>(PropertyNames.tLength).Value;
			// Clearing the shared seed makes OnRender pick a fresh one for the new settings when
			// tReseed is 0.
			randgen = 0;
			base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
		}
        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            // The version parts are joined with the char '.'; string plus char appends that
            // character.
            var ver = " V" + version.Major + '.' + version.Minor + '.' + version.Build + '.' + version.Revision + "\n\n";
            var descr = ver + StaticDescription + '\n';
            // Change the effect's window title.
            props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
            // Change the effect's help text via PlainText mode.
            props[ControlInfoPropertyNames.WindowHelpContent].Value =
                StaticName + descr + '\n' + StaticCopyright;

            base.OnCustomizeConfigUIWindowProperties(props);
        }

        /// <summary>
        /// The host may call this for several groups of regions at once on different threads; every
        /// call shares the static seed and geometry.
        /// </summary>
        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
		{
			// Copies the source first, so pixels that the band and shapes do not cover keep the
			// original image.
			for (int ri = startIndex; ri < startIndex + length; ri++)
			{
				var rect = rois[ri];
				for (int y = rect.Top; y < rect.Bottom; y++)
					for (int x = rect.Left; x < rect.Right; x++)
					        DstArgs.Surface[x, y] = SrcArgs.Surface[x, y];
			}

			// Unseeded generator, used only to produce a seed.
			var rnd = new Random();
			// A seed is set when none exists yet or when a fixed seed is configured.
			if (randgen == 0 || aReseed != 0)
			{
				if (aReseed == 0)
				{
					// CompareExchange stores the new value only while randgen is still 0. When
					// several threads race here, the first writer wins and the rest keep its seed.
					Interlocked.CompareExchange(ref randgen, rnd.Next(1 + Math.Abs(Thread.CurrentThread.GetHashCode() ^ (int)DateTime.Now.Ticks)), 0);
				}
				else
				{
					// Fixed seed from the setting; for example 35 gives the same curve and
					// decorations on every render.
					randgen = aReseed;
				}
			}
			// Each region gets a new generator from the same seed, so RenderRI consumes an
			// identical random sequence whatever the region, thread or order. Shapes crossing
			// region borders therefore line up.
			for (int ri = startIndex; ri < startIndex + length; ri++)
			{
				Rand = new Random(randgen);
				RenderRI(DstArgs.Surface, SrcArgs.Surface, rois[ri]);
			}
		}

        /// <summary>
        /// English name of the UI culture, read once when the type initializes. The localization
        /// checks compare it with plain language names using ==.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

        /// <summary>
        /// ThreadStatic gives each render thread its own generator. The initializer runs only on
        /// the thread that initializes the type, so OnRender assigns Rand before every RenderRI
        /// call.
        /// </summary>
        [ThreadStatic]
		public static Random Rand = new Random();

        /// <summary>
        /// Seed shared by all threads. A value of 0 means no seed has been chosen yet.
        /// </summary>
        public static int    randgen = 0;

		/// <summary>
		/// Cached curve geometry. sX/sY hold spine points and rX/rY the matching edge points offset
		/// perpendicular to the heading. pL holds each point's segment length and pA its heading in
		/// degrees. All are written only inside RenderRI's locked build block.
		/// </summary>
		public static float[] sX = new float[MaxPoints], sY = new float[MaxPoints];
		public static float[] rX = new float[MaxPoints], rY = new float[MaxPoints];
		public static float[] pL = new float[MaxPoints], pA = new float[MaxPoints];

		/// <summary>
		/// Bounding box of all spine and edge points, widened for dots when they are enabled. The
		/// sentinels are reset before every build so that the first point replaces them.
		/// </summary>
		public static float MinX = 9999999f, MaxX = -9999999f;
		public static float MinY = 9999999f, MaxY = -9999999f;

		public static float saMargin = 0f;

		/// <summary>
		/// Settings used for the last build, compared with the a* fields to decide whether to
		/// rebuild. Because Bcl starts at 0, the first build happens whatever these initial values
		/// are.
		/// </summary>
		public static int   saPoints = -1;
		public static float saStartAngle = -1;
		public static float saAngle = -1;
		public static int   saWidth = -1;
		public static int   saSteps = -1;
		public static float saDist = -1;
		public static int   saReseed = -1;
		public static bool  saLines = false;
		public static int   saDotsType = -1;
		public static int   saDotsMode = -1;
		public static float saDotAngle = -1;
		public static float saDotsSize = -1;
		public static bool  saDots = false;
		public static bool  saFit = false;
		public static int   saLength = -1;

		/// <summary>
		/// Per-instance copies of the current token's settings.
		/// </summary>
		private int   aPoints;
		private float aStartAngle;
		private float aAngle;
		private float aMargin;
		private int   aWidth;
		private int   aSteps;
		private float aDist;
		private int   aReseed;
		private bool  aLines;
		private int   aDotsType;
		private int   aDotsMode;
		private float aDotsSize;
		private float aDotAngle;
		private bool  aDots;
		private bool  aFit;
		private int   aLength;

		/// <summary>
		/// Zero until this instance has built the geometry, which forces one build per instance.
		/// </summary>
		private int Bcl = 0;

		/// <summary>
		/// Serializes the geometry build so that only one thread writes the static arrays and
		/// bounds at a time.
		/// </summary>
		private static readonly object BuildLock = new object();

		/// <summary>
		/// Draws the band pieces and decorations, clipped to one region. The geometry depends only
		/// on the settings and Rand, not on the region, so each call computes the same figure and
		/// the clip keeps only its part.
		/// </summary>
		private void RenderRI(Surface dst, Surface src, Rectangle rect)
		{
			// A step of 0 would stop both draw loops from advancing; the property's minimum is
			// already 1.
			if (aSteps < 1) aSteps = 1;

			// The drawing area is the selection's bounding rectangle, inset by the margin on every
			// side. A negative margin enlarges it beyond the selection.
			var area = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();

			float startX = area.Left + aMargin;
			float startY = area.Top + aMargin;
			float width = area.Right - startX - aMargin;
			float height = area.Bottom - startY - aMargin;

			// The margin cancels out of the centre. Because points are later normalized by their
			// own bounds, the margin changes only the scaling and placement, not the cached shape,
			// which is why it is not among the compared settings.
			float centerX = width / 2 + startX;
			float centerY = height / 2 + startY;

			// The primary colour outlines and fills the band; the secondary colour is used for the
			// decorations.
			var thinkLinePen = EnvironmentParameters.PrimaryColor;
			var thickLinePen = EnvironmentParameters.SecondaryColor;

			// Both pens use the host's brush width, truncated to an int.
			var penWidth = (int)EnvironmentParameters.BrushWidth;

			var PcolorBrush = new SolidBrush(Color.FromArgb(thinkLinePen.A, thinkLinePen.R, thinkLinePen.G, thinkLinePen.B));
			var PPen = new Pen(PcolorBrush, penWidth);

			var ScolorBrush = new SolidBrush(Color.FromArgb(thickLinePen.A, thickLinePen.R, thickLinePen.G, thickLinePen.B));
			var SPen = new Pen(ScolorBrush, penWidth);

			int Np = aPoints;
			// Converts the width percentage into a factor. For example, 50 gives 0.5, so each edge
			// point sits half a segment length from the spine.
			float Wi = aWidth / 100.0f;

			var Px = centerX;
			var Py = centerY;

			float STAngle = 0;
			float tang = 0;

			// Degrees-to-radians factor used by every cos/sin call below.
			var DegToRad = 0.0174532925f;

			// PL is the current segment length. It starts at 100 and falls by 100/Np per point, so
			// pL[i] = 100 − (i+1)·100/Np. With Np = 150 it drops by about 0.667 per point, and the
			// last point reaches 0, which tapers the band to a tip.
			var PL = 100.0f;
			var Pw = PL * Wi;

			var x = Px;
			var y = Py;

            // Wraps the destination surface to obtain a GDI+ Graphics on it; the wrapper is
            // disposed at the end of the method.
            RenderArgs ra = new RenderArgs(dst);
            Graphics gfx = ra.Graphics;
            GraphicsPath gp;

            gfx.SmoothingMode = SmoothingMode.AntiAlias;
            // Restricts drawing to this region, so calls for other regions, which draw the same
            // figure, do not write outside their own pixels.
            gfx.Clip = new Region(rect);

			lock (BuildLock)
			{
			// Rebuilds when this instance has not built yet or when any compared setting differs
			// from the cached copy. Float settings count as changed only when they differ by more
			// than 0.1, so moving tAngle from 0.75 to 0.80 reuses the existing geometry.
			if (Bcl == 0
				|| aPoints != saPoints
				|| Math.Abs(aStartAngle - saStartAngle) > 0.1
				|| Math.Abs(aAngle - saAngle) > 0.1
				|| aWidth != saWidth
				|| aSteps != saSteps
				|| Math.Abs(aDist - saDist) > 0.1
				|| aReseed != saReseed
				|| aLines != saLines
				|| aDotsType != saDotsType
				|| aDotsMode != saDotsMode
				|| Math.Abs(aDotsSize - saDotsSize) > 0.1
				|| Math.Abs(aDotAngle - saDotAngle) > 0.1
				|| aDots != saDots
				|| aFit != saFit
				|| aLength != saLength
			)
			{
				Bcl = 0;

				// Resets the bounds so the loop below can grow them from the first point.
				MinX = 9999999f; MaxX = -9999999f;
				MinY = 9999999f; MaxY = -9999999f;

				// Records the settings this build uses, for the next comparison.
				saPoints = aPoints;
				saStartAngle = aStartAngle;
				saAngle = aAngle;
				saWidth = aWidth;
				saSteps = aSteps;
				saDist = aDist;
				saReseed = aReseed;
				saLines = aLines;
				saDotsType = aDotsType;
				saDotsMode = aDotsMode;
				saDotsSize = aDotsSize;
				saDotAngle = aDotAngle;
				saDots = aDots;
				saFit = aFit;
				saLength = aLength;

				// With a random seed, the start heading comes from Rand in the range 0 to 360
				// degrees; otherwise it is the user's negated angle.
				if (aReseed == 0)
				{
					STAngle = (float)(Rand.NextDouble() * 360.0);
				}
				else
				{
					STAngle = aStartAngle;
				}

				Px = centerX;
				Py = centerY;

				tang = 0;

				x = Px;
				y = Py;

				// The first shrink happens before the loop, so point 0's segment is already
				// shorter than 100.
				PL -= (100.0f / Np);
				Pw = PL * Wi;

				// The edge point lies 90 degrees from the heading, at a distance Pw from the spine
				// point.
				x = Px + (float)(Pw * Math.Cos((90.0f + STAngle) * DegToRad));
				y = Py + (float)(Pw * Math.Sin((90.0f + STAngle) * DegToRad));

				// Each pass records the current spine point, edge point, length and heading, then
				// advances the spine by the shrunken length along the updated heading.
				for (int i = 0; i < Np; i++)
				{
					pA[i] = STAngle;

					// ret lies between 1 and aLength. With aLength 1 it is always 1, so the turn
					// rate changes at every point; with aLength 2 it is 1 about half the time.
					// Larger factors therefore keep the turn rate steady over longer stretches.
					int ret = (int)(1 + Rand.NextDouble() * aLength);
					// tang acts as a turn rate. It gains a random amount in [−aAngle, aAngle), for
					// example up to ±0.75 degrees, and the heading then shifts by the accumulated
					// tang, so the bending builds up into curls.
					if (ret <= 1) tang += (float)(Rand.NextDouble() * aAngle * 2.0 - aAngle);
					// When aLength is 5 or less, ret never exceeds 5, so the heading changes at
					// every point. With larger factors, points where ret exceeds 5 keep their
					// heading.
					if (ret <= 5) STAngle += tang;

					sX[i] = Px;
					sY[i] = Py;
					rX[i] = x;
					rY[i] = y;

					pL[i] = PL;

					// The bounds include both spine and edge points, so the whole band fits the
					// area after scaling.
					if (Px < MinX) MinX = Px; if (Px > MaxX) MaxX = Px;
					if (Py < MinY) MinY = Py; if (Py > MaxY) MaxY = Py;

					if (x < MinX) MinX = x; if (x > MaxX) MaxX = x;
					if (y < MinY) MinY = y; if (y > MaxY) MaxY = y;

					// Shrinks the length before moving, so each step is shorter than the one
					// before.
					PL -= (100.0f / Np);
					Pw = PL * Wi;

					Px = Px + (float)(PL * Math.Cos(STAngle * DegToRad));
					Py = Py + (float)(PL * Math.Sin(STAngle * DegToRad));

					x = Px + (float)(Pw * Math.Cos((90.0f + STAngle) * DegToRad));
					y = Py + (float)(Pw * Math.Sin((90.0f + STAngle) * DegToRad));
				}

				// Marks the geometry as built for this instance.
				Bcl++;

				// Grows the bounds by the full-length dot size plus distance, leaving room for the
				// decorations around the band.
				if (aDotsMode != 0)
				{
					var dotSize = aDotsSize + aDist;

					MinX -= dotSize;
					MinY -= dotSize;
					MaxX += dotSize;
					MaxY += dotSize;
				}
			}
			}

			// AP and AD map curve units to pixels along x and y. For example, bounds from −50 to
			// 150 with a width of 400 give AP = 2, so a point at x = 50 lands at startX + 200.
			float AP = 0, AD = 0;

			// When all points share one coordinate, the range is zero and the area size itself is
			// used as the factor.
			if (MaxX != MinX) AP = width / (MaxX - MinX); else AP = width;
			if (MaxY != MinY) AD = height / (MaxY - MinY); else AD = height;

			// Without Fit, both axes use the smaller factor, so the figure keeps its proportions.
			// With Fit, each axis stretches separately to fill the area.
			if (!aFit)
			{
				if (AP > AD) AP = AD; else AD = AP;
			}

			// Round joins on the band outline.
			PPen.LineJoin = LineJoin.Round;

			// Segment ends fall on every aSteps-th point, starting at aSteps−1. Ends below 3 are
			// skipped because the curve needs points i−1, i−2 and i−j.
			for (int i = aSteps - 1; i < Np; i += aSteps)
			{
				if (i >= 3)
				{
					// j is how far back the piece starts. For aSteps below 3 it stays 3, so pieces
					// overlap; with aSteps = 1, one piece runs from i−3 to i at every i. For
					// larger steps, j equals aSteps and pieces meet end to end. The exception is
					// when i − aSteps is negative, as with aSteps = 4 at i = 3, where the piece
					// starts at point 0.
					int j = 3;

					if (aSteps >= 3)
					{
						if ((i - aSteps) >= 0) j = aSteps; else j = i;
					}

                    // One closed outline per piece: along the edge, across to the spine, back
                    // along the spine and across to the edge again.
                    gp = new GraphicsPath();

					float x2 = 0, y2 = 0, x3 = 0, y3 = 0;
					float x4 = 0, y4 = 0, x1 = 0, y1 = 0;

					// Each point is mapped by subtracting the bounds minimum, multiplying by the
					// axis factor and adding the area's top-left corner.
					x4 = (rX[i] - MinX) * AP + startX;
					y4 = (rY[i] - MinY) * AD + startY;
					x3 = (rX[i - 1] - MinX) * AP + startX;
					y3 = (rY[i - 1] - MinY) * AD + startY;
					x2 = (rX[i - 2] - MinX) * AP + startX;
					y2 = (rY[i - 2] - MinY) * AD + startY;
                    x1 = (rX[i - j] - MinX) * AP + startX;
					y1 = (rY[i - j] - MinY) * AD + startY;

					float a2 = (sX[i] - MinX) * AP + startX;
					float a1 = (sY[i] - MinY) * AD + startY;

					// Edge Bézier from i−j to i, with i−2 and i−1 as control points. GraphicsPath
					// joins consecutive segments with straight lines, so the outline continues to
					// the spine point at i.
					gp.AddBezier(x1, y1, x2, y2, x3, y3, x4, y4);
					gp.AddLine(a2, a1, x4, y4);

					x4 = (sX[i] - MinX) * AP + startX;
					y4 = (sY[i] - MinY) * AD + startY;
					x3 = (sX[i - 1] - MinX) * AP + startX;
					y3 = (sY[i - 1] - MinY) * AD + startY;
					x2 = (sX[i - 2] - MinX) * AP + startX;
					y2 = (sY[i - 2] - MinY) * AD + startY;
					x1 = (sX[i - j] - MinX) * AP + startX;
					y1 = (sY[i - j] - MinY) * AD + startY;

					a2 = (rX[i - j] - MinX) * AP + startX;
					a1 = (rY[i - j] - MinY) * AD + startY;

					// Spine Bézier back from i to i−j, then a line to the edge at i−j.
					// CloseAllFigures then seals the outline.
					gp.AddBezier(x4, y4, x3, y3, x2, y2, x1, y1);
					gp.AddLine(x1, y1, a2, a1);

					gp.CloseAllFigures();

					// If GDI+ throws on a degenerate path, only this piece is skipped.
					try
					{
						gfx.DrawPath(PPen, gp);
						// The outline is always drawn; it is filled with the primary colour only
						// when the fill-volutes box is checked.
						if (aLines) gfx.FillPath(PcolorBrush, gp);
					}
					catch
					{
						// giving up after too many rounding errors
						continue;
					}
				}
			}

			// Decorations are drawn only when a dot mode other than None is chosen.
			if (aDotsMode != 0)
			{
				// Reseeding from randgen makes the dot choices (starting side, random shape and
				// mode, size boost) identical for every region.
				Rand = new Random(randgen);
				bool bDotShape = true;
				// Picks a random starting side for Altern. The side flips before each dot, so the
				// dots alternate.
				if (Rand.NextDouble() < 0.5) bDotShape = !bDotShape;

				// Because n = i − 1 and i = 0 is skipped by the n ≥ 0 test, dots sit at points
				// aSteps−1, 2·aSteps−1 and so on, the same indices as the band's segment ends.
				for (int i = 0; i < Np; i += aSteps)
				{
					int n = i - 1;

					if (n >= 0 && n < Np)
					{
						bDotShape = !bDotShape;

						try
						{
							// Dot size and distance shrink with the segment. With a size of 100
							// and pL[n] = 40, ND is 40 curve units before scaling; H is half of ND
							// and is used for centring.
							var ND = aDotsSize * pL[n] / 100;
							var H = ND / 2;

							var D = (aDist * pL[n]) / 100;

							float mX = 0, mY = 0;
							float aX = 0, aY = 0;
							float x1 = 0, y1 = 0, x2 = 0, y2 = 0;
							float x3 = 0, y3 = 0, x4 = 0, y4 = 0;

							// Dots of one curve unit or less are skipped, and they consume no
							// random numbers.
							if (ND > 1f)
							{
								var Shape = aDotsType;

								// A random shape is one of the nine values below Random. The dot
								// is also enlarged by a factor in [1, 2).
								if (Shape == (int)DotType.Random)
								{
									Shape = (int)(Rand.NextDouble() * (int)DotType.Random);
									ND *= (float)(1.0 + Rand.NextDouble());
								}

								var Mode = aDotsMode;

								// A random mode is one of the five values below Random, including
								// None, which draws nothing for that dot. It may also flip the
								// Altern side.
								if (Mode == (int)DotList.Random)
								{
									Mode = (int)(Rand.NextDouble() * (int)DotList.Random);
									if (Rand.NextDouble() < 0.5) bDotShape = !bDotShape;
								}

								// Each case places its shape on the edge side (Right: the edge
								// point pushed further out along the normal) and/or the spine side
								// (Left: the spine point pushed the opposite way). Both are offset
								// by (ND + D)/2. Both draws on both sides, and Altern draws on the
								// side given by bDotShape.
								switch (Shape)
								{
									/* Circle */
									case (int)DotType.Circle:
									{
										// Offset along the normal, that is the heading plus 90
										// degrees.
										aX = (float)(((ND + D) / 2) * Math.Cos((90.0f + pA[n]) * DegToRad));
										aY = (float)(((ND + D) / 2) * Math.Sin((90.0f + pA[n]) * DegToRad));

										if (Mode == (int)DotList.Right || Mode == (int)DotList.Both || (Mode == (int)DotList.Altern && bDotShape == true))
										{
											// The bounding box's top-left is the centre minus half
											// the size on each axis. Because width and height
											// scale by AP and AD separately, a circle becomes an
											// ellipse under Fit.
											mX = ((rX[n] + aX) - MinX) * AP + startX - H * AP;
											mY = ((rY[n] + aY) - MinY) * AD + startY - H * AD;

											// With fill-dots checked the shape is filled with the
											// secondary colour; otherwise it is outlined with the
											// secondary pen.
											if (aDots) gfx.FillEllipse(ScolorBrush, mX, mY, ND * AP, ND * AD);
											else gfx.DrawEllipse(SPen, mX, mY, ND * AP, ND * AD);
										}

										if (Mode == (int)DotList.Left || Mode == (int)DotList.Both || (Mode == (int)DotList.Altern && bDotShape == false))
										{
											mX = ((sX[n] - aX) - MinX) * AP + startX - H * AP;
											mY = ((sY[n] - aY) - MinY) * AD + startY - H * AD;

											if (aDots) gfx.FillEllipse(ScolorBrush, mX, mY, ND * AP, ND * AD);
											else gfx.DrawEllipse(SPen, mX, mY, ND * AP, ND * AD);
										}
										break;
									}

									/* Square */
									case (int)DotType.Square:
									{
										// Drawn axis-aligned, so like the circle it ignores the
										// dot angle.
										aX = (float)(((ND + D) / 2) * Math.Cos((90.0f + pA[n]) * DegToRad));
										aY = (float)(((ND + D) / 2) * Math.Sin((90.0f + pA[n]) * DegToRad));

										if (Mode == (int)DotList.Right || Mode == (int)DotList.Both || (Mode == (int)DotList.Altern && bDotShape == true))
										{
											mX = ((rX[n] + aX) - MinX) * AP + startX - H * AP;
											mY = ((rY[n] + aY) - MinY) * AD + startY - H * AD;

											if (aDots) gfx.FillRectangle(ScolorBrush, mX, mY, ND * AP, ND * AD);
											else gfx.DrawRectangle(SPen, mX, mY, ND * AP, ND * AD);
										}

										if (Mode == (int)DotList.Left || Mode == (int)DotList.Both || (Mode == (int)DotList.Altern && bDotShape == false))
										{
											mX = ((sX[n] - aX) - MinX) * AP + startX - H * AP;
											mY = ((sY[n] - aY) - MinY) * AD + startY - H * AD;

											if (aDots) gfx.FillRectangle(ScolorBrush, mX, mY, ND * AP, ND * AD);
											else gfx.DrawRectangle(SPen, mX, mY, ND * AP, ND * AD);
										}
										break;
									}

									/* Line */
									case (int)DotType.Line:
									{
										aX = (float)(((ND + D) / 2) * Math.Cos((90.0f + pA[n]) * DegToRad));
										aY = (float)(((ND + D) / 2) * Math.Sin((90.0f + pA[n]) * DegToRad));

										if (Mode == (int)DotList.Right || Mode == (int)DotList.Both || (Mode == (int)DotList.Altern && bDotShape == true))
										{
											// A segment ND long, centred on the offset point,
											// along the normal turned by the dot angle.
											mX = (float)((ND / 2) * Math.Cos((90.0f + pA[n] + aDotAngle) * DegToRad));
											mY = (float)((ND / 2) * Math.Sin((90.0f + pA[n] + aDotAngle) * DegToRad));

											x1 = ((rX[n] + aX + mX) - MinX) * AP + startX;
											y1 = ((rY[n] + aY + mY) - MinY) * AD + startY;
											x2 = ((rX[n] + aX - mX) - MinX) * AP + startX;
											y2 = ((rY[n] + aY - mY) - MinY) * AD + startY;

											// Lines are always drawn with the pen, whether or not
											// fill-dots is checked.
											gfx.DrawLine(SPen, x1, y1, x2, y2);
										}

										if (Mode == (int)DotList.Left || Mode == (int)DotList.Both || (Mode == (int)DotList.Altern && bDotShape == false))
										{
											// The left side turns by the opposite angle, so the
											// two sides mirror each other.
											mX = (float)((ND / 2) * Math.Cos((90.0f + pA[n] - aDotAngle) * DegToRad));
											mY = (float)((ND / 2) * Math.Sin((90.0f + pA[n] - aDotAngle) * DegToRad));

											x1 = (sX[n] - aX - mX - MinX) * AP + startX;
											y1 = (sY[n] - aY - mY - MinY) * AD + startY;
											x2 = (sX[n] - aX + mX - MinX) * AP + startX;
											y2 = (sY[n] - aY + mY - MinY) * AD + startY;

											gfx.DrawLine(SPen, x1, y1, x2, y2);
										}
										break;
									}

									/* Diamon - Square */
									case (int)DotType.Diamon:
									case (int)DotType.Square2:
									{
										// Diamond and Square 2 share one quadrilateral. Tips x1
										// and x2 lie ±ND/2 along the turned normal, and x3 and x4
										// lie ±ND/div along the turned heading. div 4 gives a
										// rhombus twice as long as it is wide; div 2 gives equal
										// diagonals, a square standing on a corner.
										float div = 4;
										if (Shape == (int)DotType.Square2) div = 2;

										aX = (float)(((ND + D) / 2) * Math.Cos((90.0f + pA[n]) * DegToRad));
										aY = (float)(((ND + D) / 2) * Math.Sin((90.0f + pA[n]) * DegToRad));

										if (Mode == (int)DotList.Right || Mode == (int)DotList.Both || (Mode == (int)DotList.Altern && bDotShape == true))
										{
											// Each side builds its own path; a GDI+ failure while
											// drawing it skips only that shape.
											GraphicsPath gDot = new GraphicsPath();

											mX = (float)(ND / 2) * (float)Math.Cos((90.0f + pA[n] + aDotAngle) * DegToRad);
											mY = (float)(ND / 2) * (float)Math.Sin((90.0f + pA[n] + aDotAngle) * DegToRad);

											x1 = ((rX[n] + aX + mX) - MinX) * AP + startX;
											y1 = ((rY[n] + aY + mY) - MinY) * AD + startY;
											x2 = ((rX[n] + aX - mX) - MinX) * AP + startX;
											y2 = ((rY[n] + aY - mY) - MinY) * AD + startY;

											mX = (float)(ND / div) * (float)Math.Cos((pA[n] + aDotAngle) * DegToRad);
											mY = (float)(ND / div) * (float)Math.Sin((pA[n] + aDotAngle) * DegToRad);

											x3 = ((rX[n] + aX + mX) - MinX) * AP + startX;
											y3 = ((rY[n] + aY + mY) - MinY) * AD + startY;
											x4 = ((rX[n] + aX - mX) - MinX) * AP + startX;
											y4 = ((rY[n] + aY - mY) - MinY) * AD + startY;

											// The order x1, x4, x2, x3 walks round the four tips,
											// so the outline does not cross itself.
											gDot.AddLine(x1, y1, x4, y4);
											gDot.AddLine(x4, y4, x2, y2);
											gDot.AddLine(x2, y2, x3, y3);
											gDot.AddLine(x3, y3, x1, y1);

											gDot.CloseAllFigures();

											try
											{
												if (aDots) gfx.FillPath(ScolorBrush, gDot);
												else gfx.DrawPath(SPen, gDot);
											}
											catch
											{
												// giving up after too many rounding errors
											}
										}

										if (Mode == (int)DotList.Left || Mode == (int)DotList.Both || (Mode == (int)DotList.Altern && bDotShape == false))
										{
											GraphicsPath gDot = new GraphicsPath();

											mX = (float)(ND / 2) * (float)Math.Cos((90.0f + pA[n] - aDotAngle) * DegToRad);
											mY = (float)(ND / 2) * (float)Math.Sin((90.0f + pA[n] - aDotAngle) * DegToRad);

											x1 = (sX[n] - aX + mX - MinX) * AP + startX;
											y1 = (sY[n] - aY + mY - MinY) * AD + startY;
											x2 = (sX[n] - aX - mX - MinX) * AP + startX;
											y2 = (sY[n] - aY - mY - MinY) * AD + startY;

											mX = (float)(ND / div) * (float)Math.Cos((pA[n] - aDotAngle) * DegToRad);
											mY = (float)(ND / div) * (float)Math.Sin((pA[n] - aDotAngle) * DegToRad);

											x3 = (sX[n] - aX + mX - MinX) * AP + startX;
											y3 = (sY[n] - aY + mY - MinY) * AD + startY;
											x4 = (sX[n] - aX - mX - MinX) * AP + startX;
											y4 = (sY[n] - aY - mY - MinY) * AD + startY;

											gDot.AddLine(x1, y1, x4, y4);
											gDot.AddLine(x4, y4, x2, y2);
											gDot.AddLine(x2, y2, x3, y3);
											gDot.AddLine(x3, y3, x1, y1);

											gDot.CloseAllFigures();

											try
											{
												if (aDots) gfx.FillPath(ScolorBrush, gDot);
												else gfx.DrawPath(SPen, gDot);
											}
											catch
											{
												// giving up after too many rounding errors
											}
										}
										break;
									}

									/* Triangle 3 */
									case (int)DotType.Triangle3:
									{
										// Triangle 3 puts its apex x1 at ND/2 along the turned
										// normal and its base x2–x3 at ±ND/2 along the turned
										// heading through the centre. On both sides the apex
										// points away from the band.
										aX = (float)(((ND + D) / 2) * Math.Cos((90.0f + pA[n]) * DegToRad));
										aY = (float)(((ND + D) / 2) * Math.Sin((90.0f + pA[n]) * DegToRad));

										if (Mode == (int)DotList.Right || Mode == (int)DotList.Both || (Mode == (int)DotList.Altern && bDotShape == true))
										{
											GraphicsPath gDot = new GraphicsPath();

											mX = (float)(ND / 2) * (float)Math.Cos((90.0f + pA[n] + aDotAngle) * DegToRad);
											mY = (float)(ND / 2) * (float)Math.Sin((90.0f + pA[n] + aDotAngle) * DegToRad);

											x1 = ((rX[n] + aX + mX) - MinX) * AP + startX;
											y1 = ((rY[n] + aY + mY) - MinY) * AD + startY;

											mX = (float)(ND / 2) * (float)Math.Cos((pA[n] + aDotAngle) * DegToRad);
											mY = (float)(ND / 2) * (float)Math.Sin((pA[n] + aDotAngle) * DegToRad);

											x2 = ((rX[n] + aX + mX) - MinX) * AP + startX;
											y2 = ((rY[n] + aY + mY) - MinY) * AD + startY;
											x3 = ((rX[n] + aX - mX) - MinX) * AP + startX;
											y3 = ((rY[n] + aY - mY) - MinY) * AD + startY;

											gDot.AddLine(x1, y1, x3, y3);
											gDot.AddLine(x3, y3, x2, y2);
											gDot.AddLine(x2, y2, x1, y1);

											gDot.CloseAllFigures();

											try
											{
												if (aDots) gfx.FillPath(ScolorBrush, gDot);
												else gfx.DrawPath(SPen, gDot);
											}
											catch
											{
												// giving up after too many rounding errors
											}
										}

										if (Mode == (int)DotList.Left || Mode == (int)DotList.Both || (Mode == (int)DotList.Altern && bDotShape == false))
										{
											GraphicsPath gDot = new GraphicsPath();

											mX = (float)(ND / 2) * (float)Math.Cos((90.0f + pA[n] - aDotAngle) * DegToRad);
											mY = (float)(ND / 2) * (float)Math.Sin((90.0f + pA[n] - aDotAngle) * DegToRad);

											x1 = (sX[n] - aX - mX - MinX) * AP + startX;
											y1 = (sY[n] - aY - mY - MinY) * AD + startY;

											mX = (float)(ND / 2) * (float)Math.Cos((pA[n] - aDotAngle) * DegToRad);
											mY = (float)(ND / 2) * (float)Math.Sin((pA[n] - aDotAngle) * DegToRad);

											x2 = (sX[n] - aX + mX - MinX) * AP + startX;
											y2 = (sY[n] - aY + mY - MinY) * AD + startY;
											x3 = (sX[n] - aX - mX - MinX) * AP + startX;
											y3 = (sY[n] - aY - mY - MinY) * AD + startY;

											gDot.AddLine(x1, y1, x2, y2);
											gDot.AddLine(x2, y2, x3, y3);
											gDot.AddLine(x3, y3, x1, y1);

											gDot.CloseAllFigures();

											try
											{
												if (aDots) gfx.FillPath(ScolorBrush, gDot);
												else gfx.DrawPath(SPen, gDot);
											}
											catch
											{
												// giving up after too many rounding errors
											}
										}
										break;
									}

									/* Triangle 1 */
									case (int)DotType.Triangle1:
									{
										// Triangle 1 has its base x1–x2 across the turned normal
										// and its apex x4 at ND/2 back along the turned heading.
										aX = (float)(((ND + D) / 2) * Math.Cos((90.0f + pA[n]) * DegToRad));
										aY = (float)(((ND + D) / 2) * Math.Sin((90.0f + pA[n]) * DegToRad));

										if (Mode == (int)DotList.Right || Mode == (int)DotList.Both || (Mode == (int)DotList.Altern && bDotShape == true))
										{
											GraphicsPath gDot = new GraphicsPath();

											mX = (float)(ND / 2) * (float)Math.Cos((90.0f + pA[n] + aDotAngle) * DegToRad);
											mY = (float)(ND / 2) * (float)Math.Sin((90.0f + pA[n] + aDotAngle) * DegToRad);

											x1 = ((rX[n] + aX + mX) - MinX) * AP + startX;
											y1 = ((rY[n] + aY + mY) - MinY) * AD + startY;
											x2 = ((rX[n] + aX - mX) - MinX) * AP + startX;
											y2 = ((rY[n] + aY - mY) - MinY) * AD + startY;

											mX = (float)(ND / 2) * (float)Math.Cos((pA[n] + aDotAngle) * DegToRad);
											mY = (float)(ND / 2) * (float)Math.Sin((pA[n] + aDotAngle) * DegToRad);

											x4 = ((rX[n] + aX - mX) - MinX) * AP + startX;
											y4 = ((rY[n] + aY - mY) - MinY) * AD + startY;

											gDot.AddLine(x1, y1, x4, y4);
											gDot.AddLine(x4, y4, x2, y2);
											gDot.AddLine(x2, y2, x1, y1);

											gDot.CloseAllFigures();

											try
											{
												if (aDots) gfx.FillPath(ScolorBrush, gDot);
												else gfx.DrawPath(SPen, gDot);
											}
											catch
											{
												// giving up after too many rounding errors
											}
										}

										if (Mode == (int)DotList.Left || Mode == (int)DotList.Both || (Mode == (int)DotList.Altern && bDotShape == false))
										{
											GraphicsPath gDot = new GraphicsPath();

											mX = (float)(ND / 2) * (float)Math.Cos((90.0f + pA[n] - aDotAngle) * DegToRad);
											mY = (float)(ND / 2) * (float)Math.Sin((90.0f + pA[n] - aDotAngle) * DegToRad);

											x1 = (sX[n] - aX + mX - MinX) * AP + startX;
											y1 = (sY[n] - aY + mY - MinY) * AD + startY;
											x2 = (sX[n] - aX - mX - MinX) * AP + startX;
											y2 = (sY[n] - aY - mY - MinY) * AD + startY;

											mX = (float)(ND / 2) * (float)Math.Cos((pA[n] - aDotAngle) * DegToRad);
											mY = (float)(ND / 2) * (float)Math.Sin((pA[n] - aDotAngle) * DegToRad);

											x4 = (sX[n] - aX - mX - MinX) * AP + startX;
											y4 = (sY[n] - aY - mY - MinY) * AD + startY;

											gDot.AddLine(x1, y1, x4, y4);
											gDot.AddLine(x4, y4, x2, y2);
											gDot.AddLine(x2, y2, x1, y1);

											gDot.CloseAllFigures();

											try
											{
												if (aDots) gfx.FillPath(ScolorBrush, gDot);
												else gfx.DrawPath(SPen, gDot);
											}
											catch
											{
												// giving up after too many rounding errors
											}
										}
										break;
									}

									/* Triangle 2 */
									case (int)DotType.Triangle2:
									{
										// Triangle 2 has the same base as Triangle 1, but its apex
										// x3 points forward along the turned heading.
										aX = (float)(((ND + D) / 2) * Math.Cos((90.0f + pA[n]) * DegToRad));
										aY = (float)(((ND + D) / 2) * Math.Sin((90.0f + pA[n]) * DegToRad));

										if (Mode == (int)DotList.Right || Mode == (int)DotList.Both || (Mode == (int)DotList.Altern && bDotShape == true))
										{
											GraphicsPath gDot = new GraphicsPath();

											mX = (float)(ND / 2) * (float)Math.Cos((90.0f + pA[n] + aDotAngle) * DegToRad);
											mY = (float)(ND / 2) * (float)Math.Sin((90.0f + pA[n] + aDotAngle) * DegToRad);

											x1 = ((rX[n] + aX + mX) - MinX) * AP + startX;
											y1 = ((rY[n] + aY + mY) - MinY) * AD + startY;
											x2 = ((rX[n] + aX - mX) - MinX) * AP + startX;
											y2 = ((rY[n] + aY - mY) - MinY) * AD + startY;

											mX = (float)(ND / 2) * (float)Math.Cos((pA[n] + aDotAngle) * DegToRad);
											mY = (float)(ND / 2) * (float)Math.Sin((pA[n] + aDotAngle) * DegToRad);
											x3 = ((rX[n] + aX + mX) - MinX) * AP + startX;
											y3 = ((rY[n] + aY + mY) - MinY) * AD + startY;

											gDot.AddLine(x1, y1, x2, y2);
											gDot.AddLine(x2, y2, x3, y3);
											gDot.AddLine(x3, y3, x1, y1);

											gDot.CloseAllFigures();

											try
											{
												if (aDots) gfx.FillPath(ScolorBrush, gDot);
												else gfx.DrawPath(SPen, gDot);
											}
											catch
											{
												// giving up after too many rounding errors
											}
										}

										if (Mode == (int)DotList.Left || Mode == (int)DotList.Both || (Mode == (int)DotList.Altern && bDotShape == false))
										{
											GraphicsPath gDot = new GraphicsPath();

											mX = (float)(ND / 2) * (float)Math.Cos((90.0f + pA[n] - aDotAngle) * DegToRad);
											mY = (float)(ND / 2) * (float)Math.Sin((90.0f + pA[n] - aDotAngle) * DegToRad);

											x1 = (sX[n] - aX + mX - MinX) * AP + startX;
											y1 = (sY[n] - aY + mY - MinY) * AD + startY;
											x2 = (sX[n] - aX - mX - MinX) * AP + startX;
											y2 = (sY[n] - aY - mY - MinY) * AD + startY;

											mX = (float)(ND / 2) * (float)Math.Cos((pA[n] - aDotAngle) * DegToRad);
											mY = (float)(ND / 2) * (float)Math.Sin((pA[n] - aDotAngle) * DegToRad);
											x3 = (sX[n] - aX + mX - MinX) * AP + startX;
											y3 = (sY[n] - aY + mY - MinY) * AD + startY;

											gDot.AddLine(x1, y1, x2, y2);
											gDot.AddLine(x2, y2, x3, y3);
											gDot.AddLine(x3, y3, x1, y1);

											gDot.CloseAllFigures();

											try
											{
												if (aDots) gfx.FillPath(ScolorBrush, gDot);
												else gfx.DrawPath(SPen, gDot);
											}
											catch
											{
												// giving up after too many rounding errors
											}
										}
										break;
									}

									/* Leaf */
									case (int)DotType.Leaf:
									{
										// The leaf has tips x1 and x2 along the turned normal,
										// with x3 and x4 lying ±ND/2 along the turned heading.
										float div = 2;

										aX = (float)(((ND + D) / 2) * Math.Cos((90.0f + pA[n]) * DegToRad));
										aY = (float)(((ND + D) / 2) * Math.Sin((90.0f + pA[n]) * DegToRad));

										if (Mode == (int)DotList.Right || Mode == (int)DotList.Both || (Mode == (int)DotList.Altern && bDotShape == true))
										{
											GraphicsPath gDot = new GraphicsPath();

											mX = (float)(ND / 2) * (float)Math.Cos((90.0f + pA[n] + aDotAngle) * DegToRad);
											mY = (float)(ND / 2) * (float)Math.Sin((90.0f + pA[n] + aDotAngle) * DegToRad);

											x1 = ((rX[n] + aX + mX) - MinX) * AP + startX;
											y1 = ((rY[n] + aY + mY) - MinY) * AD + startY;
											x2 = ((rX[n] + aX - mX) - MinX) * AP + startX;
											y2 = ((rY[n] + aY - mY) - MinY) * AD + startY;

											mX = (float)(ND / div) * (float)Math.Cos((pA[n] + aDotAngle) * DegToRad);
											mY = (float)(ND / div) * (float)Math.Sin((pA[n] + aDotAngle) * DegToRad);
											x3 = ((rX[n] + aX + mX) - MinX) * AP + startX;
											y3 = ((rY[n] + aY + mY) - MinY) * AD + startY;
											x4 = ((rX[n] + aX - mX) - MinX) * AP + startX;
											y4 = ((rY[n] + aY - mY) - MinY) * AD + startY;

											// Two cubic Béziers run from x1 to x2 and back, one
											// pulled toward x4 and one toward x3, forming a lens.
											// Repeating x1 as a control point keeps that tip
											// sharp.
											gDot.AddBezier(x1, y1, x1, y1, x4, y4, x2, y2);
											gDot.AddBezier(x2, y2, x3, y3, x1, y1, x1, y1);

											gDot.CloseAllFigures();

											try
											{
												if (aDots) gfx.FillPath(ScolorBrush, gDot);
												else gfx.DrawPath(SPen, gDot);
											}
											catch
											{
												// giving up after too many rounding errors
											}
										}

										if (Mode == (int)DotList.Left || Mode == (int)DotList.Both || (Mode == (int)DotList.Altern && bDotShape == false))
										{
											GraphicsPath gDot = new GraphicsPath();

											mX = (float)(ND / 2) * (float)Math.Cos((90.0f + pA[n] - aDotAngle) * DegToRad);
											mY = (float)(ND / 2) * (float)Math.Sin((90.0f + pA[n] - aDotAngle) * DegToRad);

											x1 = (sX[n] - aX + mX - MinX) * AP + startX;
											y1 = (sY[n] - aY + mY - MinY) * AD + startY;
											x2 = (sX[n] - aX - mX - MinX) * AP + startX;
											y2 = (sY[n] - aY - mY - MinY) * AD + startY;

											mX = (float)(ND / div) * (float)Math.Cos((pA[n] - aDotAngle) * DegToRad);
											mY = (float)(ND / div) * (float)Math.Sin((pA[n] - aDotAngle) * DegToRad);
											x3 = (sX[n] - aX + mX - MinX) * AP + startX;
											y3 = (sY[n] - aY + mY - MinY) * AD + startY;
											x4 = (sX[n] - aX - mX - MinX) * AP + startX;
											y4 = (sY[n] - aY - mY - MinY) * AD + startY;

											gDot.AddBezier(x1, y1, x1, y1, x4, y4, x2, y2);
											gDot.AddBezier(x2, y2, x3, y3, x1, y1, x1, y1);

											gDot.CloseAllFigures();

											try
											{
												if (aDots) gfx.FillPath(ScolorBrush, gDot);
												else gfx.DrawPath(SPen, gDot);
											}
											catch
											{
												// giving up after too many rounding errors
											}
										}
										break;
									}

									default:
									{
										aX = (float)(((ND + D) / 2) * Math.Cos((90.0f + pA[n]) * DegToRad));
										aY = (float)(((ND + D) / 2) * Math.Sin((90.0f + pA[n]) * DegToRad));
										mX = (rX[n] + aX - MinX) * AP + startX - H * AP;
										mY = (rY[n] + aY - MinY) * AD + startY - H * AD;

										gfx.FillEllipse(PcolorBrush, mX, mY, ND * AP, ND * AD);
										gfx.DrawEllipse(SPen, mX, mY, ND * AP, ND * AD);

										mX = (sX[n] - aX - MinX) * AP + startX - H * AP;
										mY = (sY[n] - aY - MinY) * AD + startY - H * AD;

										gfx.FillEllipse(PcolorBrush, mX, mY, ND * AP, ND * AD);
										gfx.DrawEllipse(SPen, mX, mY, ND * AP, ND * AD);
										break;
									}
								} // switch shape
							}
						}
						catch
						{
							// giving up after too many rounding errors
						}
					}
				}
			}
			// Releases the Graphics obtained from the RenderArgs wrapper.
			ra.Dispose();
		}
	}
}
