/*
 * Registers a Paint.NET distortion effect that bends the selection as if it were wrapped around a
 * tube, with menu, dialog and help texts chosen by the UI language. OnCreatePropertyCollection
 * defines the offset, step, quality and flag settings. OnCreateConfigUI relabels those settings
 * and lays the source image under the offset control. OnSetRenderInfo copies the chosen values
 * into fields, and OnRender reads only those fields. Each output pixel is shifted along a sqrt(1 -
 * t²) curve of its row or column, wrapped back into the selection bounds, and averaged over a
 * small grid of bilinear samples.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Reflection;

namespace TubeObliqueEffect
{

    public class PluginSupportInfo : IPluginSupportInfo
    {
        public string Author
        {
            get
            {
                return "MelraRio";
            }
        }

        public string Copyright
        {
            get
            {
                // Takes the first AssemblyCopyrightAttribute on the assembly, so indexing [0]
                // throws IndexOutOfRangeException if the attribute is absent. DisplayName below
                // behaves the same way with AssemblyProductAttribute.
                return ((AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            }
        }

        public string DisplayName
        {
            get
            {
                return ((AssemblyProductAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
            }
        }

        public Version Version
        {
            get
            {
                return GetType().Assembly.GetName().Version;
            }
        }

        public Uri WebsiteUri
        {
            get
            {
                return new Uri("http://forums.getpaint.net/index.php?showtopic=3491");
            }
        }
   
        /// <summary>
        /// Returns pipe-separated keywords for the current UI culture. Only the exact culture names
        /// "fr" and "ru" get their own lists, so a specific culture such as "fr-FR" falls through
        /// to the default list.
        /// </summary>
        public string plugin_browser_Keywords
        {
            get
            {
                string _string = "";
                switch (System.Globalization.CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        _string = "tube|cylindre|déformation|distortion";
                        break;
					case "ru":
                        _string = "ru|Цилиндр|distortion|tube|cylinder";
                        break;
                    default:
                        _string = "distortion|tube|cylinder";
                        break;

                }
                return _string;
            }
        }

        public string plugin_browser_Description
        {
            get
            {
                string _string = "";
                switch (System.Globalization.CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        _string = "Déforme l'image comme si elle était collée à un cylindre ou tube.";
                        break;
					case "ru":
                        _string = "Distort the image as if you put it on a cylinder.";
                        break;
                    default:
                        _string = "Distort the image as if you put it on a cylinder.";
                        break;
                }
                return _string;
            }
        }

    }

    /// <summary>
    /// The attribute links the effect to PluginSupportInfo above. The static properties feed the
    /// base constructor and the dialog window.
    /// </summary>
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Tube Oblique")]
    public class TubeObliqueFx : PropertyBasedEffect
    {
        /// <summary>
        /// Read once, when the class is first used, from CultureInfo.EnglishName. Every later
        /// language check compares against this cached value, so only a culture whose English name
        /// is exactly "French" or "Russian" (the neutral ones) matches; "French (France)" gets
        /// English.
        /// </summary>
        public static string CICC = System.Globalization.CultureInfo.CurrentUICulture.EnglishName;
        public static string StaticName
        {
            get
            {
                if (CICC == "French")
                {
                    return "Déformation cylindrique";
                }
				else if (CICC == "Russian")
                {
                    return "Цилиндр";
                }
				else
                {
                    return "Tube Oblique";
                }
            }
        }
        public static Bitmap StaticImage
        {
            get
            { 
                return TubeOblique.Resource.Icon;
            }
        }
        public static string StaticDescription
        {
            get
            {
                string _string = "";
                switch (System.Globalization.CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        _string = "Déforme l'image comme si elle était collée à un cylindre ou tube.";
                        break;
					case "ru":
                        _string = "Distort the image as if you put it on a cylinder.";
                        break;
                    default:
                        _string = "Distort the image as if you put it on a cylinder.";
                        break;
                }
                return _string;
            }
        }
        public static string StaticCopyright
        {
            get
            {
                if (CICC == "French")
                {
                    return "Copyright ©2017 par MelraRio\nTous droits réservés.";
                }
				else if (CICC == "Russian")
                {
                    return "Copyright ©MelraRio, 2017\nВсе права защищены.";
                }
				else
                {
                    return "Copyright ©2017 by MelraRio\nAll rights reserved."; 
                }
            }
        }

        /// <summary>
        /// Places the effect in the host's Distort submenu.
        /// </summary>
        public static string StaticSubMenuName
        {
            get
            {
                return SubmenuNames.Distort;
            }
        }

        //Basic info about the effect

        public TubeObliqueFx()
        : base(StaticName, StaticImage, StaticSubMenuName, EffectFlags.Configurable)
        { 
        }

        //Declare the properties

        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();

            // Offset is a 2D pan value with each axis limited to -2..2 and starting at 0,0. At 0,0
            // both shift factors in OnRender are zero, so the image is unchanged until the user
            // moves it.
            props.Add(new DoubleVectorProperty(PropertyNames.Offset, Pair.Create(0.0, 0.0), Pair.Create(-2.0, -2.0), Pair.Create(2.0, 2.0)));
            // Step scales the offset before use, from 0.01 to 2000 with 50 as the default.
            props.Add(new DoubleProperty(PropertyNames.Step, 50, 0.01, 2000));
            // AALevel is the side of the supersampling grid, 1..5. Each pixel takes AALevel²
            // samples, so the maximum is 25.
            props.Add(new Int32Property(PropertyNames.AALevel, 2, 1, 5));
            props.Add(new BooleanProperty(PropertyNames.Centered, true));
            props.Add(new BooleanProperty(PropertyNames.FlipH, false));
            props.Add(new BooleanProperty(PropertyNames.FlipV, false));

            return new PropertyCollection(props);
        }


        //Configure the control panel UI (shown to the user)
        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            // Starts from the default controls for the properties, then changes their labels and
            // step sizes below.
            ControlInfo configUI = CreateDefaultConfigUI(props);

            Surface sourceSnapshot = EnvironmentParameters.SourceSurface;
            // Wraps the source surface as a bitmap so the Offset pan control can show the image
            // behind its handle.
            Bitmap bmpn = sourceSnapshot.CreateAliasedBitmap();
            ImageResource ImageResourcex = ImageResource.FromImage(bmpn);

            configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.Offset, ControlInfoPropertyNames.StaticImageUnderlay, ImageResourcex);

            // Labels follow the cached CICC value. Checkboxes get their text through Description,
            // because their DisplayName is blanked further down.
            if (CICC == "French")
            {
                configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "Décallage X,Y (direction)");
                configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.Step, ControlInfoPropertyNames.DisplayName, "Facteur de pas");
                configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.AALevel, ControlInfoPropertyNames.DisplayName, "Niveau de qualité (antialiasing)");
                configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.Centered, ControlInfoPropertyNames.Description, "Centré");
                configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.FlipH, ControlInfoPropertyNames.Description, "Torsion horizontale");
                configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.FlipV, ControlInfoPropertyNames.Description, "Torsion verticale");
            }
			else if (CICC == "Russian")
            {
                configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "Смещение по X,Y (направление)");
                configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.Step, ControlInfoPropertyNames.DisplayName, "Коэффициент");
                configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.AALevel, ControlInfoPropertyNames.DisplayName, "Уровень качества (сглаживание)");
                configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.Centered, ControlInfoPropertyNames.Description, "По центру");
                configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.FlipH, ControlInfoPropertyNames.Description, "Поворот по горизонтали");
                configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.FlipV, ControlInfoPropertyNames.Description, "Поворот по вертикали");
            }
			else
            {

                configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "X,Y Offset (direction)");
                configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.Step, ControlInfoPropertyNames.DisplayName, "Steps factor");
                configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.AALevel, ControlInfoPropertyNames.DisplayName, "Quality level (anti-aliasing)");
                configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.Centered, ControlInfoPropertyNames.Description, "Centered");
                configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.FlipH, ControlInfoPropertyNames.Description, "Horizontal Flip");
                configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.FlipV, ControlInfoPropertyNames.Description, "Vertical Flip");
            }

            // Slider and spinner steps for both Offset axes. With the Offset range of -2..2, a
            // large slider change of 0.25 crosses the whole range in 16 steps.
            configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.Offset, ControlInfoPropertyNames.SliderSmallChangeX, 0.05);
            configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.Offset, ControlInfoPropertyNames.SliderLargeChangeX, 0.25);
            configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.Offset, ControlInfoPropertyNames.UpDownIncrementX, 0.01);

            configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.Offset, ControlInfoPropertyNames.SliderSmallChangeY, 0.05);
            configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.Offset, ControlInfoPropertyNames.SliderLargeChangeY, 0.25);
            configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.Offset, ControlInfoPropertyNames.UpDownIncrementY, 0.01);

            configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.Step, ControlInfoPropertyNames.UpDownIncrement, 1.0);
            configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.Step, ControlInfoPropertyNames.SliderSmallChange, 0.50);
            configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.Step, ControlInfoPropertyNames.SliderLargeChange, 1.0);

            // Empty display names leave only the checkbox Description text visible for the three
            // flags.
            configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.Centered, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.FlipH, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(TubeObliqueFx.PropertyNames.FlipV, ControlInfoPropertyNames.DisplayName, string.Empty);
            return configUI;
        }


        //Get render info from the UI
        private bool centered;
        /// <summary>
        /// These render settings are written only in OnSetRenderInfo and read in OnRender. The host
        /// calls OnSetRenderInfo before rendering, so the fields must be filled there before any
        /// tile is drawn.
        /// </summary>
        private bool fliph;
        private bool flipv;
		private double step;
        private int aalvl;
        private Pair<double, double> offset;


        //Handle token
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            // read the UI values off the newToken
            this.step = newToken.GetProperty<DoubleProperty>(TubeObliqueFx.PropertyNames.Step).Value;
            this.aalvl = newToken.GetProperty<Int32Property>(TubeObliqueFx.PropertyNames.AALevel).Value;
            this.offset = newToken.GetProperty<DoubleVectorProperty>(TubeObliqueFx.PropertyNames.Offset).Value;
            this.centered = newToken.GetProperty<BooleanProperty>(TubeObliqueFx.PropertyNames.Centered).Value;
            this.fliph = newToken.GetProperty<BooleanProperty>(TubeObliqueFx.PropertyNames.FlipH).Value;
            this.flipv = newToken.GetProperty<BooleanProperty>(TubeObliqueFx.PropertyNames.FlipV).Value;

            // The base call runs after the fields are set so the base class gets the same token.
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        //Custom window UI
        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;

            Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            string ver = " V" + version.Major + "." + version.Minor + "." + version.Build + "." + version.Revision + "\n\n" + StaticDescription + "\n";


            props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + ver + "\n" + StaticCopyright;
            base.OnCustomizeConfigUIWindowProperties(props);
        }

        //Render the effect
        protected override unsafe void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            EnvironmentParameters.GetSelection(SrcArgs.Bounds);
            // Uses the selection's bounding box for every geometry term, so the tube spans the
            // selection and not the whole canvas.
            Rectangle srcSel = EnvironmentParameters.GetSelection(SrcArgs.Bounds).GetBoundsInt();
            // The user offset times step gives the shift strength per axis. The Y component is
            // negated. With step 50 and an offset of (0.5, 0), fX = 25 and fY = 0.
            double fX = step * offset.First;
            double fY = step * -offset.Second;

            int aa = aalvl;
            int aa2 = aa * aa;
            PointF[] aaPattern = new PointF[aa2];

            int cy;
            // Builds an aa×aa sample grid: x is the fractional part of cy/aa, and y steps by
            // 1/aa². With aa = 2 the four points are (0,0), (0.5,0.25), (0,0.5) and (0.5,0.75).
            // With aa = 1 there is a single point (0,0), so each pixel takes one sample.
            for (cy = 0; cy < aa2; ++cy)
            {
                double x = (double)(cy * aa) / (double)aa2;
                double y = (double)cy / (double)aa2;
                x = x - (int)x;
                aaPattern[cy] = new PointF((float)x, (float)y);
            }

            // Per-pixel sample buffer on the stack, at most 25 entries because AALevel is capped
            // at 5. It is reused for every pixel.
            ColorBgra* sourceSamples = stackalloc ColorBgra[aa2];
            Surface src = SrcArgs.Surface;
            Surface dest = DstArgs.Surface;
            int cen = 0;
            // cen is subtracted from the curve weight. When centered, the middle row or column
            // gets zero shift and the edges get the full factor. When not centered, the middle
            // gets the full factor and the edges get none.
            if (centered) cen = 1;

            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Rectangle rect2 = rois[i];
                long W = srcSel.Right - srcSel.Left;
                long H = srcSel.Bottom - srcSel.Top;
                // Half widths are truncated, so W = 201 gives Hhalf = 100. Hhalf is half the width
                // and Vhalf is half the height.
                long Hhalf = (long)(W / 2.0);
                long Vhalf = (long)(H / 2.0);
                // Shift amplitudes scale with half the selection size, divided by 100. With fX =
                // 25 and H = 100, Vhalf = 50 and fact1 = -12.5.
                float fact1 = -(float)(fX * Vhalf) / 100;
                float fact2 = (float)(fY * Hhalf) / 100;
                float factX = 2.00f;

                for (int h = rect2.Top; h < rect2.Bottom; ++h)
                {
                    if (this.IsCancelRequested) return;
                    // Maps the row to an angle across the tube: the argument 2*(h - top - Vhalf)/H
                    // runs from -1 on the selection's top row to 0 at Vhalf rows below it. With
                    // H = 100 and the row 75 below the top it is 0.5, giving asin = π/6.
                    float angleX = (float)Math.Asin((double)(factX * (h - srcSel.Top - Vhalf) / H));
                    // Horizontal shift for the whole row is (cos(angleX) - cen)·fact1. Centered,
                    // with fact1 = -12.5, the middle row gets 0 and the top row (cos = 0) gets
                    // 12.5.
                    float saddleY = (float)((Math.Cos((double)angleX) - cen) * fact1);
                    // With fliph set, the shift changes sign for rows below the middle, so the
                    // lower half bends the opposite way from the upper half.
                    if (fliph && h - srcSel.Top > Vhalf)
                    {
                        saddleY = -saddleY;
                    }
                    for (int w = rect2.Left; w < rect2.Right; ++w)
                    {
                        // sin(acos(t)) equals sqrt(1 - t²), so the column weight is 1 at the
                        // middle column and 0 at the edges. With W = 200 and the column 150 right
                        // of the selection's left, t = 0.5 and the weight is about 0.866.
                        float angleY = (float)Math.Acos((double)(factX * (w - srcSel.Left - Hhalf) / W));
                        // Vertical shift for this column is (weight - cen)·fact2, the same shape
                        // as saddleY but across columns.
                        float saddleX = (float)((Math.Sin((double)angleY) * fact2) - (cen * fact2));
                        // With flipv set, the vertical shift changes sign for columns right of the
                        // middle.
                        if (flipv && w - srcSel.Left > Hhalf)
                        {
                            saddleX = -saddleX;
                        }
                        // Wraps the shifted point into the selection: the remainder from its left
                        // or top edge is kept in 0..W (0..H). With W = 200, 250 becomes 50.
                        float x = srcSel.Left + (float)(((saddleY + w - srcSel.Left) % W + W) % W);
                        float y = srcSel.Top + (float)(((saddleX + h - srcSel.Top) % H + H) % H);


                        // Takes one bilinear sample at each grid offset. X adds the pattern offset
                        // while Y subtracts it. GetBilinearSampleWrapped wraps coordinates that
                        // fall off the surface.
                        for (int i2 = 0; i2 < aa2; ++i2)
                        {
                            PointF p = aaPattern[i2];
                            float fx = x + p.X;
                            float fy = y - p.Y;
                            sourceSamples[i2] = src.GetBilinearSampleWrapped(fx, fy);
                        }
						// Averages all aa² samples into the destination pixel. Only pixels inside
						// the given rectangles are written.
						dest[w, h] = ColorBgra.Blend(sourceSamples, aa2);
                    }
                }
            }

        }

        //properties

        public enum PropertyNames
        {
            /// <summary>
            /// Keys that link each property to its UI control and token value. The UI shows
            /// properties in the order of the list in OnCreatePropertyCollection, not the order
            /// here.
            /// </summary>
            Step,
            Offset,
            AALevel,
            Centered,
            FlipH,
            FlipV
        }

    }
}
