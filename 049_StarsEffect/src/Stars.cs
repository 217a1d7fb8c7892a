using System;
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Globalization;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.PropertySystem;
using PaintDotNet.IndirectUI;

namespace StarsEffect
{
	public class PluginSupportInfo : IPluginSupportInfo
	{
		public string Author { get { return "MelraRio"; } }

		/// <summary>
		/// Takes the first AssemblyCopyrightAttribute found, so the assembly must declare one or
		/// this getter throws; DisplayName below depends on AssemblyProductAttribute in the same
		/// way.
		/// </summary>
		public string Copyright { get { return ((AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright; } }

		public string DisplayName {get {return ((AssemblyProductAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute),false)[0]).Product;} }

		public Version Version { get { return GetType().Assembly.GetName().Version; } }

		public string plugin_browser_Keywords { get {
		// Matches the exact UI culture name, so only the names "fr" and "ru" get translated text
		// and every other name, including a regional one, gets the English string.
		switch (CultureInfo.CurrentUICulture.Name)
		{
			case "fr":
				return("étoile");
			case "ru":
				return("звезда|отрисовка|рендеринг");
		}
		return("star|render");
		} }
		public string plugin_browser_Description { get {
		switch (CultureInfo.CurrentUICulture.Name)
		{
			case "fr":
				return("Génère une étoile avec de multiples options.");
			case "ru":
				return("Формирование многовариантной звезды.");
		}
		return("Render a star with multiple options.");
		} }

		public Uri WebsiteUri { get { return new Uri("http://forums.getpaint.net/index.php?showtopic=7186"); } }
	}

	/// <summary>
	/// Ties this effect to the support-info class above, which the host reads for author, version
	/// and description.
	/// </summary>
	[PluginSupportInfo(typeof(PluginSupportInfo), DisplayName="Stars")]
	public class StarsEffectPlugin : PropertyBasedEffect
	{

		/// <summary>
		/// Keys that link each property in the collection to its dialog control and to its value in
		/// the token that OnSetRenderInfo reads.
		/// </summary>
		public enum PropertyNames
		{
			Quantity,
			RadiusExt,
			RadiusInt,
			AngleExt,
			AngleInt,
			Repeat,
			Step,
			DrawMode,
			EndCaps,
			Grad,
			AntiAlias,
			BWidth,
			Transp1,
			Transp2
		}

		/// <summary>
		/// The numeric values matter because Render compares the int value of the choice with 1 and
		/// 2.
		/// </summary>
		public enum DrawModeOptions
		{
			DrawModeOption1 = 1,
			DrawModeOption2 = 2,
			DrawModeOption3 = 3,
		}

		/// <summary>
		/// Render switches on these int values to pick the pen's caps; None becomes
		/// LineCap.NoAnchor.
		/// </summary>
		public enum CapsList
		{
			None = 0,
			Round = 1,
			Triangle = 2,
			Square = 3,
		}

		/// <summary>
		/// Read once when the class is first initialized, so the culture at that moment decides
		/// which names and dialog labels are used; StaticDescription instead reads the culture name
		/// on every call.
		/// </summary>
		public static string CICC = CultureInfo.CurrentUICulture.EnglishName;
		public static string StaticName
		{
			get
			{
				if(CICC == "French") {return ("Etoiles");}
				if(CICC == "Russian") {return ("Звезды");}
				return ("Stars");
			}
		}

		public static Image StaticIcon
		{
			get
			{
				// Loads the icon from an embedded resource named relative to this type's
				// namespace.
				return new Bitmap(typeof(StarsEffectPlugin), "Stars.png");
			}
		}

		public static string StaticDescription
		{
			get
			{
				switch (CultureInfo.CurrentUICulture.Name)
				{
					case "fr":
						return("Génère une étoile avec de multiples options.");
					case "ru":
						return("Формирование многовариантной звезды.");
				}
				return ("Render a star with multiple options.");
			}
		}

		public static string StaticCopyright
		{
			get
			{
				if(CICC == "French") {return ("Copyright © 2018 par MelraRio" + "\n" + "Tous droits réservés.");}
				if(CICC == "Russian") {return ("Copyright ©MelraRio, 2018" + "\n" + "Все права защищены.");}
				return ("Copyright © 2018 by MelraRio" + "\n" + "All rights reserved.");
			}
		}
	
		public static string SubmenuName
		{
			get { return SubmenuNames.Render; }
		}
		
		/// <summary>
		/// Configurable makes the host show the dialog built from the property collection before
		/// rendering.
		/// </summary>
		public StarsEffectPlugin()
			: base(StaticName,
			    StaticIcon,
			    SubmenuName,
			    EffectFlags.Configurable)
		{
		}

		/// <summary>
		/// Settings copied from the token in OnSetRenderInfo and read by Render, which never looks
		/// at the token itself.
		/// </summary>
		private int Quantity;
		private int RadiusExt;
		private int RadiusInt;
		private int AngleExt;
		private int AngleInt;
		private int Repeat;
		private int Step;
		private int DrawMode;
		private int EndCaps;
		private bool Grad;
		private bool AntiAlias;
		private int BWidth;
		/// <summary>
		/// These replace the alpha of the primary and secondary colours in Render; Transp1 and
		/// Transp2 are limited to 0–255, so the byte cast keeps their value.
		/// </summary>
		private byte AlphaC1;
		private byte AlphaC2;

		protected override PropertyCollection OnCreatePropertyCollection()
		{
				// The current palette colours supply the default alpha for the two transparency
				// settings.
				ColorBgra PrimaryColorBgra = EnvironmentParameters.PrimaryColor;
				ColorBgra SecondaryColorBgra = EnvironmentParameters.SecondaryColor;
			
				// The brush width default is the host's current brush width, clamped into 1–500 so
				// it lies inside the property's own range.
				List<Property> props = new List<Property>();
				// Each Int32Property takes a default, then a minimum and a maximum; Step may be
				// negative, which makes later rings shrink instead of grow.
				props.Add(new Int32Property(PropertyNames.Quantity, 5, 1, 500));
				// n Vertexes
				
				props.Add(new Int32Property(PropertyNames.RadiusExt, 100, 1, 5000));
				// R1 External radius.
				
				props.Add(new Int32Property(PropertyNames.RadiusInt, 50, 1, 5000));
				// R2 Internal radius.
				
				props.Add(new Int32Property(PropertyNames.AngleExt, 0, -180, 180));
				// a External Rotation.
				
				props.Add(new Int32Property(PropertyNames.AngleInt, 0, -180, 180));
				// b Internal Rotation.
				
				props.Add(new Int32Property(PropertyNames.Repeat, 1, 1, 200));
				// Repeat.
				
				props.Add(new Int32Property(PropertyNames.Step, 1, -100, 100));
				// Steps.
				
				props.Add(StaticListChoiceProperty.CreateForEnum<DrawModeOptions>(PropertyNames.DrawMode, DrawModeOptions.DrawModeOption3, false));
				// Drawing options

				props.Add(StaticListChoiceProperty.CreateForEnum<CapsList>(PropertyNames.EndCaps, CapsList.Round, false));
				// End caps options
				
				props.Add(new BooleanProperty(PropertyNames.Grad, true));
				// Gradient.
				
				props.Add(new BooleanProperty(PropertyNames.AntiAlias, true));
				// Anti-Aliasing.
				
				props.Add(new Int32Property(PropertyNames.BWidth, Math.Max(1, Math.Min(500, (int)EnvironmentParameters.BrushWidth)), 1, 500));
				// Brush width.
				
				props.Add(new Int32Property(PropertyNames.Transp1, PrimaryColorBgra.A, 0, 255));
				// Transparency 1
				
				props.Add(new Int32Property(PropertyNames.Transp2, SecondaryColorBgra.A, 0, 255));
				// Transparency 2
			

			return new PropertyCollection(props);
		}

		/// <summary>
		/// Builds the default controls, then relabels them in the language chosen by CICC. Grad and
		/// AntiAlias get an empty display name, and their text goes into Description, which the
		/// checkbox shows as its own label.
		/// </summary>
		protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
		{
			ControlInfo configUI = CreateDefaultConfigUI(props);

			configUI.SetPropertyControlValue(PropertyNames.Grad, ControlInfoPropertyNames.DisplayName, string.Empty);
			configUI.SetPropertyControlValue(PropertyNames.AntiAlias, ControlInfoPropertyNames.DisplayName, string.Empty);
			// The two choice controls are fetched once so that each language branch can rename
			// their individual enum values.
			PropertyControlInfo DrawModeControl = configUI.FindControlForPropertyName(PropertyNames.DrawMode);
			PropertyControlInfo EndCapsControl = configUI.FindControlForPropertyName(PropertyNames.EndCaps);
			if(CICC == "French")
			{
			configUI.SetPropertyControlValue(PropertyNames.Quantity, ControlInfoPropertyNames.DisplayName, "Nombre de branche (n)");
			configUI.SetPropertyControlValue(PropertyNames.RadiusExt, ControlInfoPropertyNames.DisplayName, "Rayon externe (R1)");
			configUI.SetPropertyControlValue(PropertyNames.RadiusInt, ControlInfoPropertyNames.DisplayName, "Rayon interne (R2)");
			configUI.SetPropertyControlValue(PropertyNames.AngleExt, ControlInfoPropertyNames.DisplayName, "Rotation externe (a)");
			configUI.SetPropertyControlValue(PropertyNames.AngleInt, ControlInfoPropertyNames.DisplayName, "Rotation interne (b)");
			configUI.SetPropertyControlValue(PropertyNames.Repeat, ControlInfoPropertyNames.DisplayName, "Répéter");
			configUI.SetPropertyControlValue(PropertyNames.Step, ControlInfoPropertyNames.DisplayName, "Pas");
			configUI.SetPropertyControlValue(PropertyNames.DrawMode, ControlInfoPropertyNames.DisplayName, "Options de dessin");
			DrawModeControl.SetValueDisplayName(DrawModeOptions.DrawModeOption1, "Lignes externes");
			DrawModeControl.SetValueDisplayName(DrawModeOptions.DrawModeOption2, "Rayons depuis le centre");
			DrawModeControl.SetValueDisplayName(DrawModeOptions.DrawModeOption3, "Les deux");
			configUI.SetPropertyControlValue(PropertyNames.EndCaps, ControlInfoPropertyNames.DisplayName, "Options de bouts de lignes");
			EndCapsControl.SetValueDisplayName(CapsList.None, "Aucun");
			EndCapsControl.SetValueDisplayName(CapsList.Round, "Rond");
			EndCapsControl.SetValueDisplayName(CapsList.Triangle, "Triangle");
			EndCapsControl.SetValueDisplayName(CapsList.Square, "Carré");
			configUI.SetPropertyControlValue(PropertyNames.Grad, ControlInfoPropertyNames.Description, "Dégradé");
			configUI.SetPropertyControlValue(PropertyNames.AntiAlias, ControlInfoPropertyNames.Description, "Anti-Alias");
			configUI.SetPropertyControlValue(PropertyNames.BWidth, ControlInfoPropertyNames.DisplayName, "Epaisseur du trait");
			configUI.SetPropertyControlValue(PropertyNames.Transp1, ControlInfoPropertyNames.DisplayName, "Transparence 1");
			configUI.SetPropertyControlValue(PropertyNames.Transp2, ControlInfoPropertyNames.DisplayName, "Transparence 2");
			} else if(CICC == "Russian")
			{
			configUI.SetPropertyControlValue(PropertyNames.Quantity, ControlInfoPropertyNames.DisplayName, "Количество вершин (n)");
			configUI.SetPropertyControlValue(PropertyNames.RadiusExt, ControlInfoPropertyNames.DisplayName, "Внешний радиус (R1)");
			configUI.SetPropertyControlValue(PropertyNames.RadiusInt, ControlInfoPropertyNames.DisplayName, "Внутренний радиус (R2)");
			configUI.SetPropertyControlValue(PropertyNames.AngleExt, ControlInfoPropertyNames.DisplayName, "Внешнее вращение (a)");
			configUI.SetPropertyControlValue(PropertyNames.AngleInt, ControlInfoPropertyNames.DisplayName, "Внутреннее вращение (b)");
			configUI.SetPropertyControlValue(PropertyNames.DrawMode, ControlInfoPropertyNames.DisplayName, "Варианты отрисовки");
			configUI.SetPropertyControlValue(PropertyNames.Repeat, ControlInfoPropertyNames.DisplayName, "Повтор");
			configUI.SetPropertyControlValue(PropertyNames.Step, ControlInfoPropertyNames.DisplayName, "Шаг");
			DrawModeControl.SetValueDisplayName(DrawModeOptions.DrawModeOption1, "Контур");
			DrawModeControl.SetValueDisplayName(DrawModeOptions.DrawModeOption2, "Лучи из центра");
			DrawModeControl.SetValueDisplayName(DrawModeOptions.DrawModeOption3, "Контур и лучи");
			configUI.SetPropertyControlValue(PropertyNames.EndCaps, ControlInfoPropertyNames.DisplayName, "Окончание линий");
			EndCapsControl.SetValueDisplayName(CapsList.None, "Нет");
			EndCapsControl.SetValueDisplayName(CapsList.Round, "Круг");
			EndCapsControl.SetValueDisplayName(CapsList.Square, "Квадрат");
			EndCapsControl.SetValueDisplayName(CapsList.Triangle, "Треугольник");
			configUI.SetPropertyControlValue(PropertyNames.Grad, ControlInfoPropertyNames.Description, "Градиент");
			configUI.SetPropertyControlValue(PropertyNames.AntiAlias, ControlInfoPropertyNames.Description, "Сглаживание");
			configUI.SetPropertyControlValue(PropertyNames.BWidth, ControlInfoPropertyNames.DisplayName, "Размер линии");
			configUI.SetPropertyControlValue(PropertyNames.Transp1, ControlInfoPropertyNames.DisplayName, "Прозрачность 1");
			configUI.SetPropertyControlValue(PropertyNames.Transp2, ControlInfoPropertyNames.DisplayName, "Прозрачность 2");
			}else
			{
			configUI.SetPropertyControlValue(PropertyNames.Quantity, ControlInfoPropertyNames.DisplayName, "Vertex (n)");
			configUI.SetPropertyControlValue(PropertyNames.RadiusExt, ControlInfoPropertyNames.DisplayName, "External Radius (R1)");
			configUI.SetPropertyControlValue(PropertyNames.RadiusInt, ControlInfoPropertyNames.DisplayName, "Internal Radius (R2)");
			configUI.SetPropertyControlValue(PropertyNames.AngleExt, ControlInfoPropertyNames.DisplayName, "External Rotation (a)");
			configUI.SetPropertyControlValue(PropertyNames.AngleInt, ControlInfoPropertyNames.DisplayName, "Internal Rotation (b)");
			configUI.SetPropertyControlValue(PropertyNames.DrawMode, ControlInfoPropertyNames.DisplayName, "Drawing options");
			configUI.SetPropertyControlValue(PropertyNames.Repeat, ControlInfoPropertyNames.DisplayName, "Repeat");
			configUI.SetPropertyControlValue(PropertyNames.Step, ControlInfoPropertyNames.DisplayName, "Steps");
			DrawModeControl.SetValueDisplayName(DrawModeOptions.DrawModeOption1, "External lines");
			DrawModeControl.SetValueDisplayName(DrawModeOptions.DrawModeOption2, "Rays from the center");
			DrawModeControl.SetValueDisplayName(DrawModeOptions.DrawModeOption3, "Both");
			configUI.SetPropertyControlValue(PropertyNames.EndCaps, ControlInfoPropertyNames.DisplayName, "End caps options");
			EndCapsControl.SetValueDisplayName(CapsList.None, "None");
			EndCapsControl.SetValueDisplayName(CapsList.Round, "Round");
			EndCapsControl.SetValueDisplayName(CapsList.Triangle, "Triangle");
			EndCapsControl.SetValueDisplayName(CapsList.Square, "Square");
			configUI.SetPropertyControlValue(PropertyNames.Grad, ControlInfoPropertyNames.Description, "Gradient");
			configUI.SetPropertyControlValue(PropertyNames.AntiAlias, ControlInfoPropertyNames.Description, "Anti-Aliasing");
			configUI.SetPropertyControlValue(PropertyNames.BWidth, ControlInfoPropertyNames.DisplayName, "Brush Width");
			configUI.SetPropertyControlValue(PropertyNames.Transp1, ControlInfoPropertyNames.DisplayName, "Transparency 1");
			configUI.SetPropertyControlValue(PropertyNames.Transp2, ControlInfoPropertyNames.DisplayName, "Transparency 2");
			}
			return configUI;
		}

		/// <summary>
		/// Copies every setting from the token into fields before any rendering uses them.
		/// </summary>
		protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
		{
			Quantity = newToken.GetProperty<Int32Property>(PropertyNames.Quantity).Value;
			RadiusExt = newToken.GetProperty<Int32Property>(PropertyNames.RadiusExt).Value;
			RadiusInt = newToken.GetProperty<Int32Property>(PropertyNames.RadiusInt).Value;
			AngleExt = newToken.GetProperty<Int32Property>(PropertyNames.AngleExt).Value;
			AngleInt = newToken.GetProperty<Int32Property>(PropertyNames.AngleInt).Value;
			Repeat = newToken.GetProperty<Int32Property>(PropertyNames.Repeat).Value;
			Step = newToken.GetProperty<Int32Property>(PropertyNames.Step).Value;
			// Choice values come back as boxed enum members, so the int cast gives 1–3 for
			// DrawMode and 0–3 for EndCaps.
			DrawMode = (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.DrawMode).Value;
			EndCaps = (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.EndCaps).Value;
			Grad = newToken.GetProperty<BooleanProperty>(PropertyNames.Grad).Value;
			AntiAlias = newToken.GetProperty<BooleanProperty>(PropertyNames.AntiAlias).Value;
			BWidth = newToken.GetProperty<Int32Property>(PropertyNames.BWidth).Value;
			AlphaC1 = (Byte)newToken.GetProperty<Int32Property>(PropertyNames.Transp1).Value;
			AlphaC2 = (Byte)newToken.GetProperty<Int32Property>(PropertyNames.Transp2).Value;

			base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
		}

		protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
		{
			// add a help button
			props[ControlInfoPropertyNames.WindowHelpContentType].Value =
					WindowHelpContentType.PlainText;
			Version AsmVersion = Assembly.GetExecutingAssembly().GetName().Version;
			string AboutExtra = (" V" + AsmVersion.Major + "." + AsmVersion.Minor + "." + AsmVersion.Build + "." + AsmVersion.Revision) + "\n" + "\n" + StaticDescription + "\n";
			props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
			props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + AboutExtra + "\n" + StaticCopyright;
			base.OnCustomizeConfigUIWindowProperties(props);
		}

		/// <summary>
		/// Calls Render once for each rectangle from rois[startIndex] through rois[startIndex +
		/// length - 1]; an empty slice returns at once.
		/// </summary>
		protected override void OnRender(Rectangle[] rois, int startIndex, int length)
		{
			if (length == 0) return;
			for (int i = startIndex; i < startIndex + length; ++i)
			{
				Render(DstArgs.Surface, SrcArgs.Surface, rois[i]);
			}
		}

		/// <summary>
		/// Restores the source pixels inside rect, then draws every ring of the star over them with
		/// drawing clipped to rect. Each call computes the whole star from the selection bounds, so
		/// the rings line up across rectangles and each rectangle keeps only its own part.
		/// </summary>
		void Render(Surface dst, Surface src, Rectangle rect)
		{
			int n = Quantity;
			float Rr1 = RadiusExt;
			float Rr2 = RadiusInt;
			// Per-ring radius increments are Step percent of the base radii: R1 = 100 and Step =
			// 10 give 10, so the rings have radii 100, 110, 120 and so on.
			float Rrr = Rr1 / 100 * Step;
			float Rrr2 = Rr2 / 100 * Step;
			float a1 = AngleExt;
			float a2 = AngleInt;
			
			// The centre is the midpoint of the selection's bounding box, found with integer
			// division: Left = 0 and Right = 801 give cx = 400.
			Rectangle selection = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
			long cx = (selection.Right - selection.Left) / 2 + selection.Left;
			long cy = (selection.Bottom - selection.Top) / 2 + selection.Top;
			
			ColorBgra PrimaryColorBgra = EnvironmentParameters.PrimaryColor;
			// Only the alpha comes from the settings; the colour channels stay those of the
			// palette.
			PrimaryColorBgra.A = AlphaC1;
			ColorBgra SecondaryColorBgra = EnvironmentParameters.SecondaryColor;
			SecondaryColorBgra.A = AlphaC2;
			float BW = BWidth;
			System.Drawing.Brush brush = new SolidBrush(System.Drawing.Color.FromArgb(PrimaryColorBgra.A, PrimaryColorBgra.R, PrimaryColorBgra.G, PrimaryColorBgra.B));
			System.Drawing.Pen pen = new System.Drawing.Pen(brush, BW);

			// Any value outside 0–3 falls back to round caps, which is also the default of the
			// EndCaps property.
			switch (EndCaps)
			{
				case 0:
					pen.StartCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
					pen.EndCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
					break;
				case 1:
					pen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
					pen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
					break;
				case 2:
					pen.StartCap = System.Drawing.Drawing2D.LineCap.Triangle;
					pen.EndCap = System.Drawing.Drawing2D.LineCap.Triangle;
					break;
				case 3:
					pen.StartCap = System.Drawing.Drawing2D.LineCap.Square;
					pen.EndCap = System.Drawing.Drawing2D.LineCap.Square;
					break;
				default:
					pen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
					pen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
					break;
			}
		
			float x, y, x1, y1, x2, y2, Cosa, Sina, CosAlfa, SinAlfa, CosAlfaT, SinAlfaT, SinAlfaT1, CosAlfaT1, si1, co1, si2, co2, temp;
			Graphics graphics;
			long cx1 = cx;
			long cy1 = cy;
			
			// Copies source to destination over the rectangle first, so the lines drawn next sit
			// on the original image rather than on an earlier render; a cancel request stops the
			// copy between rows.
			for (int y0 = rect.Top; y0 < rect.Bottom; ++y0)
			{
				if (IsCancelRequested)
					return;
			
				for (int x0 = rect.Left; x0 < rect.Right; ++x0)
				{
					dst[x0, y0] = src[x0, y0];
				}
			}

			// angle precalculations
			float alfa = (float)(Math.PI / n);
			// Sina and Cosa belong to the half step π/n, which places each inner vertex midway
			// between two outer ones.
			Sina = (float)Math.Sin(alfa);
			Cosa = (float)Math.Cos(alfa);
			// SinAlfa = 2·sin(π/n)·cos(π/n) = sin(2π/n) and CosAlfa =
			// cos(2π/n). Together they turn a point by one full star arm. For n = 5 the half step
			// is 36° and the full step is 72°.
			SinAlfa = 2 * Cosa * Sina;
			CosAlfa = 1 - 2 * Sina * Sina;

			// Converts the external and internal rotations from degrees to radians and keeps their
			// sines and cosines for the rotations below.
			alfa = (float)(Math.PI * a1 / 180);
			si1 = (float)Math.Sin(alfa);
			co1 = (float)Math.Cos(alfa);
			alfa = (float)(Math.PI * a2 / 180);
			si2 = (float)Math.Sin(alfa);
			co2 = (float)Math.Cos(alfa);

			//////////////////////////////////////////////////
			// start of loop

			graphics = new RenderArgs(dst).Graphics;
			// Widths of 1 or less are always anti-aliased, whatever the AntiAlias setting says.
			if (AntiAlias || BW <= 1)
			{
				graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			}
			else
				graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
			// draw lines
			
			graphics.Clip = new Region(rect);
			
			// Each pass draws one star. Pass 1 uses the base radii and the primary colour; each
			// later pass first adds Rrr and Rrr2 to the radii.
			for (int j = 1; j <= Repeat; j++)
			{
			
				if (j > 1)
				{
					Rr1 = Rr1 + Rrr;
					Rr2 = Rr2 + Rrr2;

					if (this.Grad)
					{
						// k runs from 2/Repeat up to 1, so the last ring gets exactly the
						// secondary colour; with Repeat = 4, passes 2, 3 and 4 use k = 0.5, 0.75
						// and 1. Every channel lies between its primary and secondary values, so
						// the byte casts never wrap.
						float k = (float)j / (float)Repeat;
						byte r = (Byte)(PrimaryColorBgra.R - (PrimaryColorBgra.R - SecondaryColorBgra.R) * k);
						byte g = (Byte)(PrimaryColorBgra.G - (PrimaryColorBgra.G - SecondaryColorBgra.G) * k);
						byte b = (Byte)(PrimaryColorBgra.B - (PrimaryColorBgra.B - SecondaryColorBgra.B) * k);
						brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb((Byte)(PrimaryColorBgra.A - (PrimaryColorBgra.A - SecondaryColorBgra.A) * k), r, g, b));
						pen.Brush = brush;
  					}
				}
				
				// rotation of external vertexes
				CosAlfaT = Rr1 * co1;
				SinAlfaT = Rr1 * si1;
				// The inner start point lies on radius R2 at the half step π/n, midway between two
				// outer vertices; the outer start point, set just above, lies on R1 at angle a.
				CosAlfaT1 = Rr2 * Cosa;
				SinAlfaT1 = Rr2 * Sina;

				// The same matrix turns both start points by the internal angle b, so b turns the
				// whole star while a moves only the outer vertices relative to the inner ones;
				// temp holds the new x until the new y has been computed from the old one.
				temp = CosAlfaT1 * co2 + SinAlfaT1 * si2;
				SinAlfaT1 = -CosAlfaT1 * si2 + SinAlfaT1 * co2;
				CosAlfaT1 = temp;

				temp = CosAlfaT * co2 + SinAlfaT * si2;
				SinAlfaT = -CosAlfaT * si2 + SinAlfaT * co2;
				CosAlfaT = temp;

				// Offsets from the centre become canvas coordinates: (x1, y1) is the current outer
				// vertex and (x2, y2) the current inner one.
				x1 = cx1 + CosAlfaT;
				y1 = cy1 + SinAlfaT;
				x2 = cx1 + CosAlfaT1;
				y2 = cy1 + SinAlfaT1;

				// Each of the n passes handles one outer vertex. It draws a ray to that vertex and
				// the edge to the inner vertex on one side, steps the inner point by 2π/n, then
				// draws the edge to the inner vertex on the other side and a ray to it, and
				// finally steps the outer point.
				for (int i = 1; i < (n + 1); i++)
				{
				
					if (IsCancelRequested)
						return;

	        // DrawMode 1 skips the rays and DrawMode 2 skips the outline edges, so DrawMode 3
	        // draws both.
	        if (DrawMode != 1)
	          graphics.DrawLine(pen, cx1, cy1, x1, y1);
	        if (DrawMode != 2)
	          graphics.DrawLine(pen, x1, y1, x2, y2);
					x = CosAlfaT1;
					y = SinAlfaT1;
					// Turns the inner point by the full step using CosAlfa and SinAlfa; x and y
					// keep the old coordinates so that both new ones are computed from them.
					CosAlfaT1 = x * CosAlfa + y * SinAlfa;
					SinAlfaT1 = -x * SinAlfa + y * CosAlfa;
							
					x2 = cx1 + CosAlfaT1;
					y2 = cy1 + SinAlfaT1;
						
	        if (DrawMode != 2)
	          graphics.DrawLine(pen, x2, y2, x1, y1);
	        if (DrawMode != 1)
	          graphics.DrawLine(pen, cx1, cy1, x2, y2);
					x = CosAlfaT;
					y = SinAlfaT;
							
					// Turns the outer point by the same full step, so after n passes both points
					// have gone once around the centre.
					CosAlfaT = x * CosAlfa + y * SinAlfa;
					SinAlfaT = -x * SinAlfa + y * CosAlfa;
							
					x1 = cx1 + CosAlfaT;
					y1 = cy1 + SinAlfaT;
				}
			}
			// Releases the brush currently held, the pen and the Graphics created for this
			// rectangle.
			brush.Dispose();
			pen.Dispose();
			graphics.Dispose();
		}
	}
}
