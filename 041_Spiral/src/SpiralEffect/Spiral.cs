/*
 * Builds a Paint.NET render effect that draws one or two logarithmic spiral arms over a copy of
 * the source image, and a support-info class that supplies the plugin's metadata. Paint.NET gets
 * the settings and dialog from OnCreatePropertyCollection and OnCreateConfigUI. OnSetRenderInfo
 * copies the chosen values into private fields, and OnRender reads those fields when it passes
 * each region rectangle to RenderRI. RenderRI recomputes the spiral points, copies src to dst
 * inside its rectangle, then strokes the segments with GDI+ clipped to that rectangle, so the
 * separately rendered tiles join into one drawing. Labels are chosen from the UI culture, in
 * French, Russian or English.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Drawing;
using System.Drawing.Drawing2D;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System.Globalization; // Culture Info
using Spiral.Properties;

namespace SpiralEffect
{
	/// <summary>
	/// Metadata object named by the PluginSupportInfo attribute on SpiralFx; most values come from
	/// the assembly's own attributes and version.
	/// </summary>
	public class PluginSupportInfo : IPluginSupportInfo
	{
		public string Author {
			get {
				return "MelraRio";
			}
		}

		public string Copyright {
			get {
				// Indexing [0] needs the assembly to carry this attribute; without it the array is
				// empty and the getter throws IndexOutOfRangeException.
				return ((AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes (typeof(AssemblyCopyrightAttribute), false) [0]).Copyright;
			}
		}

		public string DisplayName {
			get {
				return ((AssemblyProductAttribute)GetType().Assembly.GetCustomAttributes (typeof(AssemblyProductAttribute), false) [0]).Product;
			}
		}

		public Version Version {
			get {
				return GetType().Assembly.GetName().Version;
			}
		}

		public Uri WebsiteUri {
			get {
				return new Uri ("http://forums.getpaint.net/index.php?showtopic=7963");
			}
		}

		/// <summary>
		/// The switch matches the culture name exactly, so only the neutral "fr" and "ru" cultures
		/// get their texts; a specific culture such as "fr-FR" falls to the default.
		/// </summary>
		public string plugin_browser_Keywords {
			get {
				// Language detection
				switch (CultureInfo.CurrentUICulture.Name) {
				case "fr":
					return "spirale|ligne|courbe";
				case "ru":
					return "ru|Спираль|spiral|line|curve";
				default:
					return "spiral|line|curve";
				}
			}
		}

		public string plugin_browser_Description {
			get {
				// Language detection
				switch (CultureInfo.CurrentUICulture.Name) {
				case "fr":
					return "Crée/ajoute des spirales dans votre image.";
				case "ru":
					return "Create/add spirals to your images.";
				default:
					return "Create/add spirals to your images.";
				}
			}
		}
	}

	/// <summary>
	/// Links the effect to PluginSupportInfo above; Paint.NET reads the extra metadata from that
	/// type.
	/// </summary>
	[PluginSupportInfo (typeof(PluginSupportInfo), DisplayName = "Spiral")]
	public sealed class SpiralFx : PropertyBasedEffect
	{
		public static string StaticName {
			// Language detection
			get {
				// CICC holds the UI culture's English name, captured once when the type is
				// initialised; only the neutral cultures give exactly "French" or "Russian", so
				// other cultures get the English text.
				if (CICC == "French") {
					return "Spirale";
				} else if (CICC == "Russian") {
					return "Спираль";
				} else {
					return "Spiral";
				}
			}
		}

		/// <summary>
		/// Also used as the body of the help window built in OnCustomizeConfigUIWindowProperties.
		/// </summary>
		public static string StaticDescription {
			// Language detection
			get {
				switch (CultureInfo.CurrentUICulture.Name) {
				case "fr":
					return "Crée/ajoute des spirales dans votre image.";
				case "ru":
					return "Create/add spirals to your images.";
				default:
					return "Create/add spirals to your images.";
				}
			}
		}

		public static string StaticCopyright {
			// Language detection
			get {
				if (CICC == "French") {
					return "Copyright ©2017 par MelraRio\nTous droits réservés.";
				} else if (CICC == "Russian") {
					return "Copyright ©MelraRio, 2017\nВсе права защищены.";
				} else {
					return "Copyright ©2017 by MelraRio\nAll rights reserved.";	
				}
			}
		}

		public static Bitmap StaticImage {
			get {
				return Spiral.Resource.Spiral;
			}
		}

		public static string StaticSubMenuName {
			get {
				return SubmenuNames.Render;
			}
		}

		/// <summary>
		/// Configurable makes Paint.NET open the dialog built from the property collection before
		/// rendering.
		/// </summary>
		public SpiralFx ()
			: base (StaticName, StaticImage, StaticSubMenuName, EffectFlags.Configurable)
		{
		}

		/// <summary>
		/// Each name keys one property, its dialog control and its read in OnSetRenderInfo, so a
		/// new setting needs an entry in all three places.
		/// </summary>
		public enum PropertyNames {
			XFact,
			YFact,
			BFact,
			Steps,
			Speed,
			Angle,
			Offset,
			ColorX,
			Transp,
			BWidth,
			PCol,
			SCol,
			Flip,
			Lines
		}

		/// <summary>
		/// Each numeric property is (name, default, minimum, maximum); the dialog clamps input to
		/// these ranges, so later code can rely on Steps &gt;= 1 and Speed &gt;= 1.
		/// </summary>
		protected override PropertyCollection OnCreatePropertyCollection ()
		{
			List<Property> props = new List<Property> ();

			props.Add (new DoubleProperty (PropertyNames.XFact, 4, 0.01, 10));
			props.Add (new DoubleProperty (PropertyNames.YFact, 3, 0.01, 10));
			props.Add (new DoubleProperty (PropertyNames.BFact, 0.2, 0.01, 10));
			props.Add (new Int32Property (PropertyNames.Steps, 100, 1, 5000));
			props.Add (new Int32Property (PropertyNames.Speed, 40, 1, 200));
			props.Add (new DoubleProperty (PropertyNames.Angle, 0, -180, 180));
			props.Add (new DoubleVectorProperty (PropertyNames.Offset,
			                                    Pair.Create (0.0, 0.0),
			                                    Pair.Create (-2.0, -2.0), Pair.Create (+2.0, +2.0)));
			props.Add (new Int32Property (PropertyNames.ColorX, 0, 0, 400));
			// Defaults come from the current tool state: the opacity from the primary colour's
			// alpha and the line width from the brush width.
			props.Add (new Int32Property (PropertyNames.Transp, (int)EnvironmentParameters.PrimaryColor.A, 0, 255));
			props.Add (new Int32Property (PropertyNames.BWidth, (int)EnvironmentParameters.BrushWidth, 1, 100));

			props.Add (new BooleanProperty (PropertyNames.PCol, true));
			props.Add (new BooleanProperty (PropertyNames.SCol, false));
			props.Add (new BooleanProperty (PropertyNames.Flip, false));
			props.Add (new BooleanProperty (PropertyNames.Lines, false));

			return new PropertyCollection (props);
		}

		private double vX;
		private double vY;
		private double vA;
		private double vB;
		private int vQ;
		private int vS;
		private int vCV;
		private Pair<double, double> offset;
		private bool pcl;
		private bool scl;
		private bool flip;
		private bool colorvariation;
		private bool lines;
		/// <summary>
		/// Cleared by OnSetRenderInfo and checked in RenderRI before it builds the point arrays.
		/// </summary>
		private bool init;
		private int BrushWidth;
		private byte AlphaC;

		/// <summary>
		/// Builds the default dialog, then changes control styles and labels; the order matters
		/// only in that the culture-specific labels below overwrite earlier ones.
		/// </summary>
		protected override ControlInfo OnCreateConfigUI (PropertyCollection props)
		{
			ControlInfo config_ui = CreateDefaultConfigUI (props);

			// An aliased bitmap of the source image becomes the background of the Offset picker,
			// so the user can place the centre on the picture.
			Surface QuickAccessSurface = EnvironmentParameters.SourceSurface;
			Bitmap bmp = QuickAccessSurface.CreateAliasedBitmap ();
			ImageResource imageResource = ImageResource.FromImage (bmp);

			// Exponential sliders give finer control near the low end of these wide ranges, such
			// as 0.01 to 10.
			config_ui.SetPropertyControlValue (PropertyNames.XFact, ControlInfoPropertyNames.UseExponentialScale, true);
			config_ui.SetPropertyControlValue (PropertyNames.YFact, ControlInfoPropertyNames.UseExponentialScale, true);
			config_ui.SetPropertyControlValue (PropertyNames.BFact, ControlInfoPropertyNames.UseExponentialScale, true);
			config_ui.SetPropertyControlValue (PropertyNames.Steps, ControlInfoPropertyNames.UseExponentialScale, true);
			config_ui.SetPropertyControlValue (PropertyNames.Speed, ControlInfoPropertyNames.UseExponentialScale, true);
			config_ui.SetPropertyControlType (PropertyNames.Angle, PropertyControlType.AngleChooser);
			config_ui.SetPropertyControlValue (PropertyNames.Offset, ControlInfoPropertyNames.ImageResource, imageResource);
			// Blanking the headings of SCol, Flip and Lines groups their checkboxes under PCol's
			// "Options" heading; the text beside each box comes from its Description.
			config_ui.SetPropertyControlValue (PropertyNames.SCol, ControlInfoPropertyNames.DisplayName, string.Empty);
			config_ui.SetPropertyControlValue (PropertyNames.Flip, ControlInfoPropertyNames.DisplayName, string.Empty);
			config_ui.SetPropertyControlValue (PropertyNames.Lines, ControlInfoPropertyNames.DisplayName, string.Empty);
			config_ui.SetPropertyControlValue (PropertyNames.Angle, ControlInfoPropertyNames.DisplayName, "Angle");
			config_ui.SetPropertyControlValue (PropertyNames.PCol, ControlInfoPropertyNames.DisplayName, "Options");

			// Language detection
			if (CICC == "French") {
				config_ui.SetPropertyControlValue (PropertyNames.XFact, ControlInfoPropertyNames.DisplayName, "Coefficient X");
				config_ui.SetPropertyControlValue (PropertyNames.YFact, ControlInfoPropertyNames.DisplayName, "Coefficient Y");
				config_ui.SetPropertyControlValue (PropertyNames.BFact, ControlInfoPropertyNames.DisplayName, "Coefficient B");
				config_ui.SetPropertyControlValue (PropertyNames.Steps, ControlInfoPropertyNames.DisplayName, "Quantité de points");
				config_ui.SetPropertyControlValue (PropertyNames.Speed, ControlInfoPropertyNames.DisplayName, "Vitesse");
				config_ui.SetPropertyControlValue (PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "Décallage du centre X,Y");
				config_ui.SetPropertyControlValue (PropertyNames.ColorX, ControlInfoPropertyNames.DisplayName, "Couleur variable?, 0=fixée : couleur de la roue");
				config_ui.SetPropertyControlValue (PropertyNames.Transp, ControlInfoPropertyNames.DisplayName, "Transparence");
				config_ui.SetPropertyControlValue (PropertyNames.BWidth, ControlInfoPropertyNames.DisplayName, "Epaisseur du trait");
				config_ui.SetPropertyControlValue (PropertyNames.PCol, ControlInfoPropertyNames.Description, "Dessiner la ligne de couleur Primaire");
				config_ui.SetPropertyControlValue (PropertyNames.SCol, ControlInfoPropertyNames.Description, "Dessiner la ligne de couleur Secondaire");
				config_ui.SetPropertyControlValue (PropertyNames.Flip, ControlInfoPropertyNames.Description, "Inverser le sens de la spirale");
				config_ui.SetPropertyControlValue (PropertyNames.Lines, ControlInfoPropertyNames.Description, "Dessiner les lignes depuis le centre");
			} else if (CICC == "Russian") {
				config_ui.SetPropertyControlValue (PropertyNames.XFact, ControlInfoPropertyNames.DisplayName, "Коэффициент X");
				config_ui.SetPropertyControlValue (PropertyNames.YFact, ControlInfoPropertyNames.DisplayName, "Коэффициент Y");
				config_ui.SetPropertyControlValue (PropertyNames.BFact, ControlInfoPropertyNames.DisplayName, "Коэффициент B");
				config_ui.SetPropertyControlValue (PropertyNames.Steps, ControlInfoPropertyNames.DisplayName, "Количество точек");
				config_ui.SetPropertyControlValue (PropertyNames.Speed, ControlInfoPropertyNames.DisplayName, "Скорость");
				config_ui.SetPropertyControlValue (PropertyNames.Angle, ControlInfoPropertyNames.DisplayName, "Угол");
				config_ui.SetPropertyControlValue (PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "Смещение центра X,Y");
				config_ui.SetPropertyControlValue (PropertyNames.ColorX, ControlInfoPropertyNames.DisplayName, "Переменный цвет?, 0=основной цвет");
				config_ui.SetPropertyControlValue (PropertyNames.Transp, ControlInfoPropertyNames.DisplayName, "Прозрачность");
				config_ui.SetPropertyControlValue (PropertyNames.BWidth, ControlInfoPropertyNames.DisplayName, "Ширина линии");
				config_ui.SetPropertyControlValue (PropertyNames.PCol, ControlInfoPropertyNames.DisplayName, "Параметры");
				config_ui.SetPropertyControlValue (PropertyNames.PCol, ControlInfoPropertyNames.Description, "Линия основного цвета");
				config_ui.SetPropertyControlValue (PropertyNames.SCol, ControlInfoPropertyNames.Description, "Линия дополнительного цвета");
				config_ui.SetPropertyControlValue (PropertyNames.Flip, ControlInfoPropertyNames.Description, "Реверс спирали");
				config_ui.SetPropertyControlValue (PropertyNames.Lines, ControlInfoPropertyNames.Description, "Hарисовать линии к центру");
			} else {
				config_ui.SetPropertyControlValue (PropertyNames.XFact, ControlInfoPropertyNames.DisplayName, "X factor");
				config_ui.SetPropertyControlValue (PropertyNames.YFact, ControlInfoPropertyNames.DisplayName, "Y factor");
				config_ui.SetPropertyControlValue (PropertyNames.BFact, ControlInfoPropertyNames.DisplayName, "B factor");
				config_ui.SetPropertyControlValue (PropertyNames.Steps, ControlInfoPropertyNames.DisplayName, "Quantity of points");
				config_ui.SetPropertyControlValue (PropertyNames.Speed, ControlInfoPropertyNames.DisplayName, "Speed");
				config_ui.SetPropertyControlValue (PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "X,Y Offset of the center");
				config_ui.SetPropertyControlValue (PropertyNames.ColorX, ControlInfoPropertyNames.DisplayName, "Variable Color?, 0=fixed color from the wheel");
				config_ui.SetPropertyControlValue (PropertyNames.Transp, ControlInfoPropertyNames.DisplayName, "Transparency");
				config_ui.SetPropertyControlValue (PropertyNames.BWidth, ControlInfoPropertyNames.DisplayName, "Brush width");
				config_ui.SetPropertyControlValue (PropertyNames.PCol, ControlInfoPropertyNames.Description, "Draw Primary color line");
				config_ui.SetPropertyControlValue (PropertyNames.SCol, ControlInfoPropertyNames.Description, "Draw Secondary color line");
				config_ui.SetPropertyControlValue (PropertyNames.Flip, ControlInfoPropertyNames.Description, "Reverse the spiral");
				config_ui.SetPropertyControlValue (PropertyNames.Lines, ControlInfoPropertyNames.Description, "Draw lines to the center");
			}
			return config_ui;
		}

		// Language detection
		public static string CICC = CultureInfo.CurrentUICulture.EnglishName;
	
		/// <summary>
		/// Runs before any rendering with the confirmed settings; RenderRI reads the fields set
		/// here.
		/// </summary>
		protected override void OnSetRenderInfo (PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
		{
			vX = newToken.GetProperty<DoubleProperty> (PropertyNames.XFact).Value;
			vY = newToken.GetProperty<DoubleProperty> (PropertyNames.YFact).Value;
			vB = newToken.GetProperty<DoubleProperty> (PropertyNames.BFact).Value;
			vQ = newToken.GetProperty<Int32Property> (PropertyNames.Steps).Value;
			vS = newToken.GetProperty<Int32Property> (PropertyNames.Speed).Value;
			// Converts the angle chooser's degrees to radians for Math.Cos and Math.Sin, e.g. 90
			// becomes about 1.5708.
			vA = newToken.GetProperty<DoubleProperty> (PropertyNames.Angle).Value * Math.PI / 180;
			vCV = newToken.GetProperty<Int32Property> (PropertyNames.ColorX).Value;
			BrushWidth = newToken.GetProperty<Int32Property> (PropertyNames.BWidth).Value;	
			// Despite the property name, this value is the pen alpha: 255 draws fully opaque lines
			// and 0 draws invisible ones.
			AlphaC = (byte)newToken.GetProperty<Int32Property> (PropertyNames.Transp).Value;

			pcl = newToken.GetProperty<BooleanProperty> (PropertyNames.PCol).Value;
			scl = newToken.GetProperty<BooleanProperty> (PropertyNames.SCol).Value;
			flip = newToken.GetProperty<BooleanProperty> (PropertyNames.Flip).Value;
			lines = newToken.GetProperty<BooleanProperty> (PropertyNames.Lines).Value;
			offset = newToken.GetProperty<DoubleVectorProperty> (PropertyNames.Offset).Value;

			// A ColorX of 0 keeps the fixed primary and secondary colours; any other value turns
			// on the rainbow colouring in RenderRI.
			colorvariation = (vCV != 0);
			init = false;
			base.OnSetRenderInfo (newToken, dstArgs, srcArgs);
		}

		protected override void OnCustomizeConfigUIWindowProperties (PropertyCollection props)
		{
			// Help button configuration ,info
			props [ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
			Version version = Assembly.GetExecutingAssembly ().GetName ().Version;
			string VerInfo = " V" + version.Major + "." + version.Minor + "." + version.Build + "." + version.Revision + "\n\n" + StaticDescription + "\n";
			props [ControlInfoPropertyNames.SubtitleText].Value = (StaticName).ToString ();
			props [ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + VerInfo + "\n" + StaticCopyright;

			base.OnCustomizeConfigUIWindowProperties (props);
		}

		/// <summary>
		/// Paint.NET may split the selection into many rectangles; each goes to RenderRI, which
		/// redraws the whole spiral clipped to that rectangle.
		/// </summary>
		protected override void OnRender (Rectangle [] rois, int startIndex, int length)
		{
			for (int i = startIndex; i < startIndex + length; ++i) {
				Rectangle rect = rois [i];
				RenderRI (DstArgs.Surface, SrcArgs.Surface, rect);
			}
		}

		/// <summary>
		/// Maps an angle to a colour from three sine waves a quarter and a half turn apart, each
		/// 128 + 127·sin in the range 1 to 255; t = 0 gives blue 128, green 255, red 128.
		/// </summary>
		private ColorBgra Func (double t)
		{
			return ColorBgra.FromBgr (
				Int32Util.ClampToByte ((int)(128 + 127 * Math.Sin (t))),
				Int32Util.ClampToByte ((int)(128 + 127 * Math.Sin (Math.PI / 2 + t))),
				Int32Util.ClampToByte ((int)(128 + 127 * Math.Sin (Math.PI + t))));
		}

		/// <summary>
		/// Draws both arms as polylines of vQ points joined by vQ - 1 segments; with Steps = 1 no
		/// segment is drawn and only the optional spoke to the first point remains.
		/// </summary>
		private void RenderRI (Surface dst, Surface src, Rectangle rect)
		{
			int x1, y1, x2, y2, x0, y0, x3, y3;
			// b equals Math.E, so Math.Pow(b, vB * t) is exp(vB·t) and the radius grows
			// exponentially with the angle.
			double a = 0.0044879895051282755;
			double b = 2.718281828459045;
			// One full turn divided by the point count; with Steps = 100 each step is about 0.0628
			// rad, used only to space the colour changes.
			double K0 = 2 * Math.PI / vQ;
			// A negative X factor mirrors each point horizontally, which reverses the winding
			// direction; OnSetRenderInfo sets vX again from the dialog on the next change.
			if (flip) {
				vX = -Math.Abs (vX);
			}
			Rectangle Sel = EnvironmentParameters.GetSelection (src.Bounds).GetBoundsInt ();
			// Offset scales the half-width from the selection's left edge: with a selection 800
			// pixels wide starting at 0, offset 0.5 gives 400 × 1.5 = 600, and the limits ±2 can
			// move the centre outside the selection.
			long x_center = (long)(((Sel.Right - Sel.Left) / 2) * (1 + offset.First) + Sel.Left);
			long y_center = (long)(((Sel.Bottom - Sel.Top) / 2) * (1 + offset.Second) + Sel.Top);

			ColorBgra PciC = EnvironmentParameters.PrimaryColor;
			ColorBgra SciC = EnvironmentParameters.SecondaryColor;
			// Both colours take the dialog's alpha instead of their own, so the opacity setting
			// applies to both arms.
			PciC.A = AlphaC;
			SciC.A = AlphaC;
			SolidBrush BPciC = new SolidBrush (Color.FromArgb (PciC.A, PciC.R, PciC.G, PciC.B));
			SolidBrush BSciC = new SolidBrush (Color.FromArgb (SciC.A, SciC.R, SciC.G, SciC.B));
			Pen PciC_P = new Pen (BPciC, BrushWidth);
			Pen SciC_P = new Pen (BSciC, BrushWidth);
			
			// Round caps hide the joints between consecutive short segments, which would otherwise
			// show gaps at wide brush widths.
			PciC_P.StartCap = LineCap.Round;
			PciC_P.EndCap = LineCap.Round;
			SciC_P.StartCap = LineCap.Round;
			SciC_P.EndCap = LineCap.Round;

			// Only indices 0 to vQ - 1 are filled and read; x11 and y11 hold the second arm.
			int [] x = new int[1 + vQ];
			int [] y = new int[1 + vQ];
			int [] x11 = new int[1 + vQ];
			int [] y11 = new int[1 + vQ];

			// init is false whenever OnSetRenderInfo has run, so the points are computed here on
			// this call.
			if (!init) {
				for (int k = 0; k < vQ; k++) {
					double t = 0;
					double r = 0;
					double rr = 0;

					try {
						// The angle grows linearly with the point index, so Speed sets how far the
						// spiral turns between points and how many turns Steps points cover.
						t = a * k * vS;
						rr = vX * Math.Pow (b, vB * t);
						r = vY * Math.Pow (b, vB * t);
					} catch {
						t = 0;
						rr = 0;
						r = 0;
					}

					// The second arm is the first reflected through the centre, i.e. rotated by
					// half a turn; the X factor scales horizontal radius and the Y factor vertical
					// radius, giving an elliptical spiral.
					x [k] = (int)(x_center + rr * Math.Cos (t + vA));
					x11 [k] = (int)(x_center - rr * Math.Cos (t + vA));

					// Taking the sine of -t flips the vertical axis, because image y grows
					// downward.
					y [k] = (int)(y_center + r * Math.Sin (-t - vA));
					y11 [k] = (int)(y_center - r * Math.Sin (-t - vA));
				}
				init = false;
			}

			// Copies the source into this rectangle first so the lines are drawn over the original
			// image.
			for (int yy = rect.Top; yy < rect.Bottom; ++yy) {
				for (int xx = rect.Left; xx < rect.Right; ++xx) {
					dst [xx, yy] = src [xx, yy];
				}
			}
			
			RenderArgs ra = new RenderArgs (dst);
			Graphics g = ra.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			// The clip limits this pass to rect, which was just copied from src, so pixels in
			// other rectangles are left for their own call.
			g.Clip = new Region (rect);
			
			x0 = x [0];
			y0 = y [0];
			x3 = x11 [0];
			y3 = y11 [0];
			// Segment i joins point i to point i - 1, held in x0/y0 for the first arm and x3/y3
			// for the second; cancellation is checked before each segment.
			for (int i = 1; i < vQ; i++) {
				if (IsCancelRequested) {
					ra.Dispose ();
					return;
				}
				x1 = x [i];
				y1 = y [i];

				x2 = x11 [i];
				y2 = y11 [i];

				// With Steps = 100, Speed = 40 and ColorX = 1, Cstep = 0.0628 × 40 × 1 ≈ 2.51 rad,
				// so the colour shifts sharply from one segment to the next.
				double coefCV = i;
				double Cstep = K0 * vS * vCV;

				// The primary arm's colour phase runs from the centre outward as i × Cstep.
				if (colorvariation && pcl) {
					coefCV = i * Cstep;
					PciC = Func (coefCV);
					PciC.A = AlphaC;
					BPciC.Color = Color.FromArgb (PciC.A, PciC.R, PciC.G, PciC.B);
					PciC_P.Brush = BPciC;
				}
				
				// The secondary arm counts (vQ - i) × Cstep, so its colours run in the opposite
				// direction to the primary arm's.
				if (colorvariation && scl) {
					coefCV = (vQ - i) * Cstep;
					SciC = Func (coefCV);
					SciC.A = AlphaC;
					BSciC.Color = Color.FromArgb (SciC.A, SciC.R, SciC.G, SciC.B);
					SciC_P.Brush = BSciC;
				}
				
				// A GDI+ error on a segment is swallowed, so that segment is skipped and drawing
				// goes on with the next one.
				try {
					if (pcl) {
						g.DrawLine (PciC_P, x1, y1, x0, y0);
					}
					if (scl) {
						g.DrawLine (SciC_P, x2, y2, x3, y3);
					}
				} catch {
				}

				// Each spoke goes from the centre to the previous point, so this loop covers
				// points 0 to vQ - 2.
				if (lines) {
					try {
						if (pcl) {
							g.DrawLine (PciC_P, (float)x_center, (float)y_center, (float)x0, (float)y0);
						}
						if (scl) {
							g.DrawLine (SciC_P, (float)x_center, (float)y_center, (float)x3, (float)y3);
						}
					} catch {
					}
				}
				
				// The current points become the start of the next segment.
				x0 = x1;
				y0 = y1;
				x3 = x2;
				y3 = y2;
			}
			
			// Adds the spoke to the last point, which the loop above never reaches.
			if (lines) {
				try {
					if (pcl) {
						g.DrawLine (PciC_P, (float)x_center, (float)y_center, (float)x0, (float)y0);
					}
					if (scl) {
						g.DrawLine (SciC_P, (float)x_center, (float)y_center, (float)x3, (float)y3);
					}
				} catch {
				}
			}
			// Disposing the render arguments also frees the Graphics taken from them.
			ra.Dispose ();
		}
	}
}
