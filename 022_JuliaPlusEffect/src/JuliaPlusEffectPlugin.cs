using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Globalization;

using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

namespace JuliaPlusEffect
{
    /// <summary>
    /// Julia plugin for Paint.NET.
    /// This effect generates an image of a fractal dataset from Gaston Julia.
    /// </summary>
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Julia Plus")]
    public class JuliaPlusEffectPlugin : PropertyBasedEffect
    {
        /// <summary>
        /// This is the globally unique name for the effect be sure to keep this safe because user settings are keyed off this
        /// If for whatever reason you must change this you'll just orphan all previous user settings.
        /// </summary>
        public static string StaticName => CICC switch
        {
            "French" => "Spirale arc-en-ciel",
            "Russian" => "Жюлиа Плюс",
            _ => "Julia Plus"
        };

        /// <summary>
        /// Chooses text by the UI culture's Name, so only the exact names "fr" and "ru" match;
        /// every other culture, regional ones included, gets the English text.
        /// </summary>
        public static string StaticDescription => CultureInfo.CurrentUICulture.Name switch
        {
            "fr" => "Le modèle de fractal de Julia avec plus de paramètres.",
            "ru" => "Фрактал Жюлиа с расширенным набором настроек.",
            _ => "Fractal Julia with parameters to travel in.",
        };
        /// <summary>
        /// Picked by CICC like StaticName, and appended to the help text built in
        /// OnCustomizeConfigUIWindowProperties.
        /// </summary>
        public static string StaticCopyright => CICC switch
        {
            "French" => "Copyright ©2017 par MelraRio\nTous droits réservés.",
            "Russian" => "Copyright ©MelraRio, 2017\nВсе права защищены.",
            _ => "Copyright ©2017 by MelraRio\nAll rights reserved.",
        };

        /// <summary>
        /// This is the icon that will appear in the menu, just make sure you have the image in the same project and it has "Build Action = Embedded Resource"
        /// </summary>
        public static Image StaticIcon => new Bitmap(typeof(JuliaPlusEffectPlugin), "JuliaPlus.png");

        /// <summary>
        /// This is the submenu that the effect will appear in.
        /// </summary>
        public static string SubmenuName => "Texture";

        /// <summary>
        /// Constructor
        /// </summary>
        public JuliaPlusEffectPlugin()
            : base(StaticName, StaticIcon, SubmenuName, EffectFlags.Configurable)
        {
        }

        // Add your properties 
        public enum PropertyNames
        {
            /// <summary>
            /// Multiplies the Julia escape value before it is turned into colour and alpha.
            /// </summary>
            Heat,
            Zoom,
            Offset,
            /// <summary>
            /// Exponent of two that sets the iteration cap in Julia.
            /// </summary>
            Power2,
            /// <summary>
            /// Exponent of ten that sets the squared-magnitude bound at which Julia stops.
            /// </summary>
            Power10,
            /// <summary>
            /// Shifts the imaginary part of the constant added on each Julia step.
            /// </summary>
            Range,
            /// <summary>
            /// Shifts the real part of the constant added on each Julia step.
            /// </summary>
            Detail,
            /// <summary>
            /// EffectX and EffectY weight the squared coordinates inside the smoothing logarithm in
            /// Julia.
            /// </summary>
            EffectX,
            EffectY,
            EffectR,
            EffectG,
            EffectB,
            /// <summary>
            /// Sets the supersampling grid: q gives q*q+1 samples per pixel.
            /// </summary>
            Quality
        }

        protected override PropertyCollection OnCreatePropertyCollection()
        {
            // tell us info on our properties
            var props = new List<Property>();
            // Heat defaults to 4 and runs from 0.1 to 40.
            props.Add(new DoubleProperty(PropertyNames.Heat, 4, 0.1, 40));
            // Render divides Zoom by 1000, so the default 1000 is 1x magnification and the range
            // is 0.001x to 50x.
            props.Add(new Int32Property(PropertyNames.Zoom, 1000, 1, 50000));
            // Offset (0,0) centres the origin in the image; Render turns each component into a
            // pixel shift, so 1 puts the origin at the left or top edge.
            props.Add(new DoubleVectorProperty(PropertyNames.Offset, Pair.Create(0.0, 0.0), Pair.Create(-4.0, -4.0), Pair.Create(4.0, 4.0)));
            // p2 = 2^Power2, so the default 8 allows up to 256 iterations and the range spans
            // 2^-20 to 2^20.
            props.Add(new Int32Property(PropertyNames.Power2, 8, -20, 20));
            // p10 = 10^Power10, so the default 4 stops iterating once x*x + y*y reaches 10000.
            props.Add(new Int32Property(PropertyNames.Power10, 4, -1, 10));
            // Render adds Range/10000 to 0.03, so the extremes give an imaginary constant of -0.17
            // to 0.23.
            props.Add(new DoubleProperty(PropertyNames.Range, 0, -2000, 2000));
            // Render adds Detail/10000 to 0.3125, so the extremes give a real constant of 0.2125
            // to 0.4125.
            props.Add(new DoubleProperty(PropertyNames.Detail, 0, -1000, 1000));
            // Render divides by 10, so -50..50 becomes a weight of -5.0..5.0, and the default 10
            // gives 1.0.
            props.Add(new Int32Property(PropertyNames.EffectX, 10, -50, 50));
            props.Add(new Int32Property(PropertyNames.EffectY, 10, -50, 50));
            // Each of these offsets is subtracted from the scaled escape value for one colour
            // byte, so a larger value darkens that byte.
            props.Add(new Int32Property(PropertyNames.EffectR, 768, 0, 1024));
            props.Add(new Int32Property(PropertyNames.EffectG, 512, 0, 1024));
            props.Add(new Int32Property(PropertyNames.EffectB, 256, 0, 1024));
            // Quality 0 means one sample per pixel, with no supersampling.
            props.Add(new Int32Property(PropertyNames.Quality, 0, 0, 5));
            return new PropertyCollection(props);
        }

        /// <summary>
        /// Builds the default controls, then adds slider colour gradients, localized labels, step
        /// sizes and the image underlay for the offset picker.
        /// </summary>
        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            // helps set up our custom ui
            ControlInfo configUI = CreateDefaultConfigUI(props);
            // ControlColors paints the slider track with this gradient.
            configUI.SetPropertyControlValue(PropertyNames.Heat, ControlInfoPropertyNames.ControlColors, new ColorBgra[]
            {
                ColorBgra.FromBgr (0xff, 0xb4, 0x41),
                ColorBgra.White,
                ColorBgra.Yellow,
                ColorBgra.OrangeRed
            });
            configUI.SetPropertyControlValue(PropertyNames.EffectR, ControlInfoPropertyNames.ControlColors, new ColorBgra[]
            {
                ColorBgra.LightPink,
                ColorBgra.Red
            });
            configUI.SetPropertyControlValue(PropertyNames.EffectG, ControlInfoPropertyNames.ControlColors, new ColorBgra[]
            {
                ColorBgra.LightGreen,
                ColorBgra.FromBgr (0x00, 0x7f, 0x26)
            });
            configUI.SetPropertyControlValue(PropertyNames.EffectB, ControlInfoPropertyNames.ControlColors, new ColorBgra[]
            {
                ColorBgra.LightBlue,
                ColorBgra.DarkBlue
            });

            // CICC must equal one of these English culture names exactly; any other value falls to
            // the last branch.
            if(CICC =="French")
            {
                configUI.SetPropertyControlValue(PropertyNames.Heat, ControlInfoPropertyNames.DisplayName, "Heat factor");
                configUI.SetPropertyControlValue(PropertyNames.Zoom, ControlInfoPropertyNames.DisplayName, "Zoom");
                configUI.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "Offset");
                configUI.SetPropertyControlValue(PropertyNames.Power2, ControlInfoPropertyNames.DisplayName, "Power two");
                configUI.SetPropertyControlValue(PropertyNames.Power10, ControlInfoPropertyNames.DisplayName, "Power ten");
                configUI.SetPropertyControlValue(PropertyNames.Range, ControlInfoPropertyNames.DisplayName, "Range");
                configUI.SetPropertyControlValue(PropertyNames.Detail, ControlInfoPropertyNames.DisplayName, "Detail adjustment");
                configUI.SetPropertyControlValue(PropertyNames.EffectX, ControlInfoPropertyNames.DisplayName, "Effect X");
                configUI.SetPropertyControlValue(PropertyNames.EffectY, ControlInfoPropertyNames.DisplayName, "Effect Y");
                configUI.SetPropertyControlValue(PropertyNames.EffectR, ControlInfoPropertyNames.DisplayName, "Effect Red");
                configUI.SetPropertyControlValue(PropertyNames.EffectG, ControlInfoPropertyNames.DisplayName, "Effect Green");
                configUI.SetPropertyControlValue(PropertyNames.EffectB, ControlInfoPropertyNames.DisplayName, "Effect Blue");
                configUI.SetPropertyControlValue(PropertyNames.Quality, ControlInfoPropertyNames.DisplayName, "Quality");
            }
            else if (CICC == "Russian")
            {
                configUI.SetPropertyControlValue(PropertyNames.Heat, ControlInfoPropertyNames.DisplayName, "Коэффициент теплоты");
                configUI.SetPropertyControlValue(PropertyNames.Zoom, ControlInfoPropertyNames.DisplayName, "Изменение масштаба");
                configUI.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "Смещение");
                configUI.SetPropertyControlValue(PropertyNames.Power2, ControlInfoPropertyNames.DisplayName, "Основание 2");
                configUI.SetPropertyControlValue(PropertyNames.Power10, ControlInfoPropertyNames.DisplayName, "Основание 10");
                configUI.SetPropertyControlValue(PropertyNames.Range, ControlInfoPropertyNames.DisplayName, "Диапазон");
                configUI.SetPropertyControlValue(PropertyNames.Detail, ControlInfoPropertyNames.DisplayName, "Детализация");
                configUI.SetPropertyControlValue(PropertyNames.EffectX, ControlInfoPropertyNames.DisplayName, "Воздействие по X");
                configUI.SetPropertyControlValue(PropertyNames.EffectY, ControlInfoPropertyNames.DisplayName, "Воздействие по Y");
                configUI.SetPropertyControlValue(PropertyNames.EffectR, ControlInfoPropertyNames.DisplayName, "Коррекция красного");
                configUI.SetPropertyControlValue(PropertyNames.EffectG, ControlInfoPropertyNames.DisplayName, "Коррекция зеленого");
                configUI.SetPropertyControlValue(PropertyNames.EffectB, ControlInfoPropertyNames.DisplayName, "Коррекция синего");
                configUI.SetPropertyControlValue(PropertyNames.Quality, ControlInfoPropertyNames.DisplayName, "Качество");
            }
            else
            {
                configUI.SetPropertyControlValue(PropertyNames.Heat, ControlInfoPropertyNames.DisplayName, "Heat factor");
                configUI.SetPropertyControlValue(PropertyNames.Zoom, ControlInfoPropertyNames.DisplayName, "Zoom");
                configUI.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "Offset");
                configUI.SetPropertyControlValue(PropertyNames.Power2, ControlInfoPropertyNames.DisplayName, "Power two");
                configUI.SetPropertyControlValue(PropertyNames.Power10, ControlInfoPropertyNames.DisplayName, "Power ten");
                configUI.SetPropertyControlValue(PropertyNames.Range, ControlInfoPropertyNames.DisplayName, "Range");
                configUI.SetPropertyControlValue(PropertyNames.Detail, ControlInfoPropertyNames.DisplayName, "Detail adjustment");
                configUI.SetPropertyControlValue(PropertyNames.EffectX, ControlInfoPropertyNames.DisplayName, "Effect X");
                configUI.SetPropertyControlValue(PropertyNames.EffectY, ControlInfoPropertyNames.DisplayName, "Effect Y");
                configUI.SetPropertyControlValue(PropertyNames.EffectR, ControlInfoPropertyNames.DisplayName, "Effect Red");
                configUI.SetPropertyControlValue(PropertyNames.EffectG, ControlInfoPropertyNames.DisplayName, "Effect Green");
                configUI.SetPropertyControlValue(PropertyNames.EffectB, ControlInfoPropertyNames.DisplayName, "Effect Blue");
                configUI.SetPropertyControlValue(PropertyNames.Quality, ControlInfoPropertyNames.DisplayName, "Quality");
            }

            // Finer step sizes for the Heat slider and spinner, shown with two decimals.
            configUI.SetPropertyControlValue(PropertyNames.Heat, ControlInfoPropertyNames.SliderSmallChange, 0.5);
            configUI.SetPropertyControlValue(PropertyNames.Heat, ControlInfoPropertyNames.UpDownIncrement, 0.1);
            configUI.SetPropertyControlValue(PropertyNames.Heat, ControlInfoPropertyNames.SliderLargeChange, 1.0);
            configUI.SetPropertyControlValue(PropertyNames.Heat, ControlInfoPropertyNames.DecimalPlaces, 2);

            // Step sizes for both axes of the offset pan control.
            configUI.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.UpDownIncrementX, 0.1);
            configUI.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.SliderSmallChangeX, 0.5);
            configUI.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.SliderLargeChangeX, 0.5);
            configUI.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.UpDownIncrementY, 0.1);
            configUI.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.SliderSmallChangeY, 0.5);
            configUI.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.SliderLargeChangeY, 0.5);
            configUI.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.DecimalPlaces, 2);

            // The source image, clipped to the bounding rectangle of the selection, is shown
            // behind the offset picker so panning is judged against the picture.
            var rectangle = base.EnvironmentParameters.GetSelection(base.EnvironmentParameters.SourceSurface.Bounds).GetBoundsInt();
            var imageResource = ImageResource.FromImage(base.EnvironmentParameters.SourceSurface.CreateAliasedBitmap(rectangle));
            configUI.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.StaticImageUnderlay, imageResource);

            configUI.SetPropertyControlValue(PropertyNames.Range, ControlInfoPropertyNames.SliderSmallChange, 0.5);
            configUI.SetPropertyControlValue(PropertyNames.Range, ControlInfoPropertyNames.UpDownIncrement, 0.1);
            configUI.SetPropertyControlValue(PropertyNames.Range, ControlInfoPropertyNames.SliderLargeChange, 0.5);

            configUI.SetPropertyControlValue(PropertyNames.Detail, ControlInfoPropertyNames.SliderSmallChange, 0.5);
            configUI.SetPropertyControlValue(PropertyNames.Detail, ControlInfoPropertyNames.UpDownIncrement, 0.1);
            configUI.SetPropertyControlValue(PropertyNames.Detail, ControlInfoPropertyNames.SliderLargeChange, 0.5);     
            return configUI;
        }

        /// <summary>
        /// Runs before OnRender with the user's token; Render reads only these fields, so a new
        /// property needs a line here as well as in the property list.
        /// </summary>
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            // set parameters
            this.Heat = newToken.GetProperty<DoubleProperty>(PropertyNames.Heat).Value;
            this.Zoom = newToken.GetProperty<Int32Property>(PropertyNames.Zoom).Value;
            this.Offset = newToken.GetProperty<DoubleVectorProperty>(PropertyNames.Offset).Value;
            this.Power2 = newToken.GetProperty<Int32Property>(PropertyNames.Power2).Value;
            this.Power10 = newToken.GetProperty<Int32Property>(PropertyNames.Power10).Value;
            this.Range = newToken.GetProperty<DoubleProperty>(PropertyNames.Range).Value;
            this.Detail = newToken.GetProperty<DoubleProperty>(PropertyNames.Detail).Value;
            this.EffectX = newToken.GetProperty<Int32Property>(PropertyNames.EffectX).Value;
            this.EffectY = newToken.GetProperty<Int32Property>(PropertyNames.EffectY).Value;
            this.EffectR = newToken.GetProperty<Int32Property>(PropertyNames.EffectR).Value;
            this.EffectG = newToken.GetProperty<Int32Property>(PropertyNames.EffectG).Value;
            this.EffectB = newToken.GetProperty<Int32Property>(PropertyNames.EffectB).Value;
            this.Quality = newToken.GetProperty<Int32Property>(PropertyNames.Quality).Value;

            // The base call is still needed so the base class can do its own setup with the token.
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            // Add help button to Effect UI
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
            // The version comes from the running assembly's metadata.
            var version = Assembly.GetExecutingAssembly().GetName().Version;

            var subtitle = " V" + version.Major + "." + version.Minor
                + "." + version.Build + "." + version.Revision
                + "\n\n" + StaticDescription + "\n";

            // Set the title of the dialog.
            props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;

            // Give us credits.
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + subtitle + "\n" + StaticCopyright;

            // Runs after the values are set so the base class sees them.
            base.OnCustomizeConfigUIWindowProperties(props);
        }

        // Parameters
        private double Heat;

        /// <summary>
        /// Written by OnSetRenderInfo and read by Render.
        /// </summary>
        private int Zoom;
        private Pair<double, double> Offset;
        private int Power2;
        private int Power10;
        private double Range;
        private double Detail;
        private int EffectX;
        private int EffectY;
        private int EffectR;
        private int EffectG;
        private int EffectB;
        private int Quality;

        // Internal variables
        private double p2;
        /// <summary>
        /// Set by Render on each call and read by Julia: p2 caps iterations, p10 bounds the squared
        /// magnitude, fxX and fxY weight the smoothing log, and di and dr are the imaginary and
        /// real parts of the constant added each step.
        /// </summary>
        private double p10;
        private double fxX;
        private double fxY;
        private double di;
        private double dr;

        /// <summary>
        /// Set once when the class initialises, so a UI language change after that is not picked
        /// up.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

        /// <summary>
        /// Renders the slice of rectangles rois[startIndex] through rois[startIndex + length - 1].
        /// </summary>
        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            // An empty slice has nothing to draw.
            if (length == 0)
            {
                return;
            }
            for (int i = startIndex; i < (startIndex + length); i++)
            {
                Render(base.DstArgs.Surface, base.SrcArgs.Surface, rois[i]);
            }
        }

        /// <summary>
        /// Fills one rectangle of dst; only src's width and height are used, for wrapping sample
        /// positions.
        /// </summary>
        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            // Zoom 2500 gives z = 2.5, so the fractal appears 2.5 times larger.
            double z = (double)Zoom / 1000;
            p2 = Math.Pow(2, Power2);
            p10 = Math.Pow(10, Power10);
            // Range 0 and Detail 0 give the constant 0.3125 + 0.03i used in Julia.
            di = 0.03 + Range / 10000;
            dr = 0.3125 + Detail / 10000;

            // Builds subpixel sample offsets in [0,1) for both axes; Quality 0 gives one sample at
            // (0,0).
            var oversample = Quality;
            int mlength = oversample * oversample + 1;
            PointF[] m = new PointF[mlength];
            int i;
            for (i = 0; i < mlength; ++i)
            {
                // With Quality 2 there are 5 points: (0,0), (0.4,0.2), (0.8,0.4), (1.2,0.6) and
                // (1.6,0.8), and the next line drops their whole parts.
                var pt = new PointF(i * oversample / (float)mlength, i / (float)mlength);
                // Keeps only the fractional part of X, so 1.2 becomes 0.2.
                pt.X -= (int)pt.X;
                m[i] = pt;
            }

            double red, green, blue;
            fxX = EffectX / 10.0;
            fxY = EffectY / 10.0;

            // Offset.First 0 on an image 800 wide gives OffsetX 800, which the mapping below
            // cancels at px 400, the centre column.
            double OffsetX = (1 - Offset.First) * dst.Width;
            double OffsetY = (1 - Offset.Second) * dst.Height;

            double width = dst.Width;
            double height = dst.Height;
            int x, y;
            for (y = rect.Top; y < rect.Bottom; ++y)
            {
                // Checked once per row, so a cancel stops within one row.
                if (IsCancelRequested) return;
                for (x = rect.Left; x < rect.Right; ++x)
                {
                    // Sums start fresh for each pixel and collect every sample.
                    blue = 0;
                    green = 0;
                    red = 0;
                    int alp = 0;
                    foreach (PointF q in m)
                    {
                        double ix = q.X + x;
                        double iy = q.Y + y;

                        // Rounds to the nearest pixel; a sample past the last row or column wraps
                        // round to the opposite edge, so row height-1 plus 0.8 becomes row 0.
                        int py = (int)(0.5 + iy);
                        if (py < 0)
                            py += src.Height;
                        if (py >= src.Height)
                            py -= src.Height;

                        int px = (int)(0.5 + ix);
                        if (px < 0)
                            px += src.Width;
                        if (px >= src.Width)
                            px -= src.Width;

                        // At zoom 1 with offset 0 this maps columns 0..width to -1..1, and
                        // likewise rows.
                        double x1 = (2.0 * px - OffsetX) / z / width;
                        double y1 = (2.0 * py - OffsetY) / z / height;
                        // With r = height/width, Julia gets (x1 - y1*r, y1 + x1*r); on a square
                        // image (1,0) becomes (1,1), a 45-degree turn scaled by the square root of
                        // two.
                        double result = Heat * Julia(x1 - y1 * height / width, y1 + x1 * height / width);

                        ColorBgra source;
                        // Each colour byte is the scaled escape value minus one of the three
                        // offsets, and alpha is the value times 1.25, all clamped to 0..255; 800
                        // with the defaults gives 32, 255, 255 and 255.
                        source = ColorBgra.FromBgra(
                            Int32Util.ClampToByte((int)(result - EffectR)),
                            Int32Util.ClampToByte((int)(result - EffectG)),
                            Int32Util.ClampToByte((int)(result - EffectB)),
                            Int32Util.ClampToByte((int)(result * 1.25)));
                        blue += source.B;
                        green += source.G;
                        red += source.R;
                        alp += source.A;
                    }
                    // Averages the samples; with Quality 0 mlength is 1, so the single sample is
                    // stored unchanged.
                    dst[x, y] = ColorBgra.FromBgra(
                        (byte)(blue / mlength),
                        (byte)(green / mlength),
                        (byte)(red / mlength),
                        (byte)(alp / mlength)
                        );
                }
            }
        }
        /// <summary>
        /// Iterates z -&gt; z^2 + (dr + di*i) from the given point and returns a smoothed count of
        /// the steps taken before it escapes.
        /// </summary>
        private double Julia(double x, double y)
        {
            double z = 0;
            // Stops after p2 steps or once the squared magnitude reaches p10; the count lives in a
            // double so the fractional correction below can be added.
            while ((z < (p2)) && (((x * x) + (y * y)) < p10))
            {
                // 2x is saved first because the next line overwrites x, and y's update needs the
                // old value for 2xy.
                double xt = 2 * x;
                x = (x * x - y * y) + dr;
                y = xt * y + di;
                ++z;
            }
            // The log term turns the whole step count into a smooth value, so colour bands blend;
            // fxX and fxY weight each axis of the final point.
            z += 2 * Math.Log(p2) / Math.Log(fxX * x * x + fxY * y * y) - 2;
            return z;
        }
    }
}
