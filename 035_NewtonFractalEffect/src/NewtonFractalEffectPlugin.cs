/*
 * Renders a Paint.NET texture effect that colors every pixel by how many Newton-style iterations a
 * point needs to settle, together with its distance from the selection center. The effect has
 * fourteen user settings. They are declared in OnCreatePropertyCollection, labelled in
 * OnCreateConfigUI, and copied into the Amount fields by OnSetRenderInfo before any rendering
 * starts. OnRender then calls Render once for each region of interest. Render maps each pixel to a
 * complex point, iterates it, and passes the iteration count to Func or Funcb. The fields ang and
 * bgfreq are set inside Render and read by both color functions.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.PropertySystem;
using PaintDotNet.IndirectUI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Globalization;

namespace NewtonFractalEffect
{
    /// <summary>
    /// Registers the support-info type and the display name that Paint.NET shows for the plugin.
    /// </summary>
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Newton Fractal")]
    public class NewtonFractalEffectPlugin : PropertyBasedEffect
    {
        /// <summary>
        /// Holds the UI culture's English name, read once when the type initializes, so a later
        /// change of culture does not affect the labels. Every language check except
        /// StaticDescription compares this value exactly with "French" or "Russian"; any other
        /// value gets English text.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

        /// <summary>
        /// Members are used as property keys, so each name must match one property added in
        /// OnCreatePropertyCollection and one read in OnSetRenderInfo.
        /// </summary>
        public enum PropertyNames
        {
            Amount1, Amount2, Amount3, Amount4, Amount5, Amount6, Amount7, Amount8, Amount9, Amount10, Amount11, Amount12, Amount13,
            Amount14
        }

        /// <summary>
        /// Returns the localized menu and window title, chosen by an exact comparison on CICC, with
        /// English as the fallback.
        /// </summary>
        public static string StaticName
        {
            get
            {
                if (NewtonFractalEffectPlugin.CICC == "French")
                {
                    return "Fractale de Newton ";
                }

                if (NewtonFractalEffectPlugin.CICC == "Russian")
                {
                    return "Структура фрактала Ньютона";
                }
                else
                {
                    return "Newton Fractal";
                }
            }
        }

        /// <summary>
        /// Unlike the other localized properties, this one switches on CurrentUICulture.Name and
        /// only matches the exact strings "fr" and "ru". It is shown only in the help text built by
        /// OnCustomizeConfigUIWindowProperties.
        /// </summary>
        public static string StaticDescription
        {
            get
            {
                switch (System.Globalization.CultureInfo.CurrentUICulture.Name)
                {
                    case "fr": return "Générateur de texture fractale selon la formule de Newton.";
                    case "ru": return "Структура фрактала Ньютона";
                    default: return "Rainbow texture generator using Newton formula. Newton Fractal Texture";
                }
            }
        }

        public static string StaticCopyright
        {
            get
            {
                if (NewtonFractalEffectPlugin.CICC == "French")
                {
                    return "Copyright ©2017 par Jordan Sample\nTous droits réservés.";
                }

                if (NewtonFractalEffectPlugin.CICC == "Russian")
                {
                    return "Copyright ©Jordan Sample, 2017\nВсе права защищены.";
                }
                else
                {
                    return "Copyright ©2017 by Jordan Sample\nAll rights reserved.";
                }

            }
        }
        /// <summary>
        /// Loads the embedded PNG resource that sits beside this type, building a new Bitmap on
        /// every read.
        /// </summary>
        public static System.Drawing.Image StaticIcon { get { return new Bitmap(typeof(NewtonFractalEffectPlugin), "NewtonFractal.png"); } }
        public static string SubmenuName { get { return "Texture"; } }

        /// <summary>
        /// These defaults match the property defaults, but OnSetRenderInfo overwrites every field
        /// before Render runs.
        /// </summary>
        private int Amount1 = 16;
        private int Amount2 = 0;
        private int Amount3 = 0;
        private int Amount4 = 128;
        private double Amount5 = 9;
        private double Amount6 = 0;
        private double Amount7 = 75;
        private double Amount8 = 5;
        private int Amount9 = 10;
        private int Amount10 = 50;
        private int Amount11 = 50;
        private double Amount12 = 45;
        private bool Amount13 = false;
        private bool Amount14 = false;

        /// <summary>
        /// Derived in Render from Amount12 (degrees to radians) and Amount11 (divided by 100), and
        /// then read by Func and Funcb for each pixel.
        /// </summary>
        private double ang, bgfreq;

        /// <summary>
        /// Passes the localized name, icon and submenu to the base class, and marks the effect as
        /// configurable so the settings dialog opens.
        /// </summary>
        public NewtonFractalEffectPlugin()
            : base(StaticName, StaticIcon, SubmenuName, EffectFlags.Configurable)
        {

        }

        /// <summary>
        /// Declares each setting with its default, minimum and maximum. The host clamps user input
        /// to these ranges, so Render can rely on them.
        /// </summary>
        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();

            // Zoom is at least 1, so the zoom value in Render is at least 0.01 and never zero.
            props.Add(new Int32Property(PropertyNames.Amount1, 16, 1, 999999));
            props.Add(new Int32Property(PropertyNames.Amount2, 0, -9999, 9999));
            props.Add(new Int32Property(PropertyNames.Amount3, 0, -9999, 9999));
            // Color amplitude from 0 to 255. It is added to and subtracted from a base of 128, so
            // values above 127 saturate at the byte limits.
            props.Add(new Int32Property(PropertyNames.Amount4, 128, 0, 255));
            props.Add(new DoubleProperty(PropertyNames.Amount5, 9, -100, 100));
            props.Add(new DoubleProperty(PropertyNames.Amount6, 0, -100, 100));
            props.Add(new DoubleProperty(PropertyNames.Amount7, 75, -100, 100));
            props.Add(new DoubleProperty(PropertyNames.Amount8, 5, -100, 100));
            // Exponent 0 to 17. Render's switch turns this into a convergence tolerance from 1
            // down to 1e-17.
            props.Add(new Int32Property(PropertyNames.Amount9, 10, 0, 17));
            // Iteration limit. A value of 1 means the iteration loop never runs and every pixel
            // gets a count of 1.
            props.Add(new Int32Property(PropertyNames.Amount10, 50, 1, 500));
            props.Add(new Int32Property(PropertyNames.Amount11, 50, 1, 500));
            props.Add(new DoubleProperty(PropertyNames.Amount12, 45, -180, 180));
            props.Add(new BooleanProperty(PropertyNames.Amount13, false)); // Alternate color function
            props.Add(new BooleanProperty(PropertyNames.Amount14, false)); // Symmetry

            return new PropertyCollection(props);
        }

        /// <summary>
        /// Starts from the default controls and then adjusts step sizes, control types and labels.
        /// </summary>
        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);

            // Set properties
            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.SliderLargeChange, 10);
            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.SliderSmallChange, 1);
            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.UpDownIncrement, 5);

            // The four coefficient sliders share the same steps and three decimal places, because
            // the values are fractional.
            configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.SliderLargeChange, 1.0);
            configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.SliderSmallChange, 0.1);
            configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.UpDownIncrement, 0.5);
            configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DecimalPlaces, 3);

            configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.SliderLargeChange, 1.0);
            configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.SliderSmallChange, 0.1);
            configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.UpDownIncrement, 0.5);
            configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DecimalPlaces, 3);

            configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.SliderLargeChange, 1.0);
            configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.SliderSmallChange, 0.1);
            configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.UpDownIncrement, 0.5);
            configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.DecimalPlaces, 3);

            configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.SliderLargeChange, 1.0);
            configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.SliderSmallChange, 0.1);
            configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.UpDownIncrement, 0.5);
            configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.DecimalPlaces, 3);

            // Shows the color angle as a dial with one decimal place.
            configUI.SetPropertyControlType(PropertyNames.Amount12, PropertyControlType.AngleChooser);
            configUI.SetPropertyControlValue(PropertyNames.Amount12, ControlInfoPropertyNames.DecimalPlaces, 1);
            // Blank display names place the two checkboxes and the sliders for Amount6 to Amount8
            // directly under the previous control. The three sliders then read as part of the
            // single "A / B / C / D" label given to Amount5.
            configUI.SetPropertyControlValue(PropertyNames.Amount13, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Amount14, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.DisplayName, string.Empty);
            // Gives each coefficient slider the same two-color gradient so the four sliders look
            // like one group.
            configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.ControlColors, new ColorBgra[] { ColorBgra.FromBgr(150, 150, 240), ColorBgra.FromBgr(240, 150, 150) });
            configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.ControlColors, new ColorBgra[] { ColorBgra.FromBgr(150, 150, 240), ColorBgra.FromBgr(240, 150, 150) });
            configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.ControlColors, new ColorBgra[] { ColorBgra.FromBgr(150, 150, 240), ColorBgra.FromBgr(240, 150, 150) });
            configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.ControlColors, new ColorBgra[] { ColorBgra.FromBgr(150, 150, 240), ColorBgra.FromBgr(240, 150, 150) });

            // Set Decriptions
            if (NewtonFractalEffectPlugin.CICC == "French")
            {
                configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Zoom");
                configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Déplacement Horizontal");
                configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Déplacement Vertical");
                configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, "Interval de couleurs");
                configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Coef A / B / C / D");
                configUI.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.DisplayName, "Exposant");
                configUI.SetPropertyControlValue(PropertyNames.Amount10, ControlInfoPropertyNames.DisplayName, "Profondeur");
                configUI.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.DisplayName, "Fréquence arrière-plan");
                configUI.SetPropertyControlValue(PropertyNames.Amount12, ControlInfoPropertyNames.DisplayName, "Angle de couleur");
                // The booleans have no display name, so this Description text is what labels each
                // checkbox.
                configUI.SetPropertyControlValue(PropertyNames.Amount13, ControlInfoPropertyNames.Description, "Fonction alternative de couleur");
                configUI.SetPropertyControlValue(PropertyNames.Amount14, ControlInfoPropertyNames.Description, "Symétrie");
            }
            else if (NewtonFractalEffectPlugin.CICC == "Russian")
            {
                configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Масштаб");
                configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Смещение по горизонтали");
                configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Смещение по вертикали");
                configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, "Шкала цветов");
                configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Коэффициент A / B / C / D");
                configUI.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.DisplayName, "Экспонента");
                configUI.SetPropertyControlValue(PropertyNames.Amount10, ControlInfoPropertyNames.DisplayName, "Глубина");
                configUI.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.DisplayName, "Частота фона");
                configUI.SetPropertyControlValue(PropertyNames.Amount12, ControlInfoPropertyNames.DisplayName, "Цветовой угол");
                configUI.SetPropertyControlValue(PropertyNames.Amount13, ControlInfoPropertyNames.Description, "Альтернативная функция цвета");
                configUI.SetPropertyControlValue(PropertyNames.Amount14, ControlInfoPropertyNames.Description, "Симметрия");
            }
            else
            {
                // English fallback labels, used when CICC is neither "French" nor "Russian".
                configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Zoom");
                configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Horizontal pan");
                configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Vertical pan");
                configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, "Range of Colors");
                configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Factor A / B / C / D");
                configUI.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.DisplayName, "Exponent");
                configUI.SetPropertyControlValue(PropertyNames.Amount10, ControlInfoPropertyNames.DisplayName, "Depth");
                configUI.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.DisplayName, "Background frequency");
                configUI.SetPropertyControlValue(PropertyNames.Amount12, ControlInfoPropertyNames.DisplayName, "Color angle");
                configUI.SetPropertyControlValue(PropertyNames.Amount13, ControlInfoPropertyNames.Description, "Alternate color function");
                configUI.SetPropertyControlValue(PropertyNames.Amount14, ControlInfoPropertyNames.Description, "Symmetry");
            }
            return configUI;
        }

        /// <summary>
        /// Copies every token value into the fields before rendering. Render reads only the fields,
        /// so a property left out here would keep its old value.
        /// </summary>
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            Amount1 = newToken.GetProperty<Int32Property>(PropertyNames.Amount1).Value;
            Amount2 = newToken.GetProperty<Int32Property>(PropertyNames.Amount2).Value;
            Amount3 = newToken.GetProperty<Int32Property>(PropertyNames.Amount3).Value;
            Amount4 = newToken.GetProperty<Int32Property>(PropertyNames.Amount4).Value;
            Amount5 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount5).Value;
            Amount6 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount6).Value;
            Amount7 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount7).Value;
            Amount8 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount8).Value;
            Amount9 = newToken.GetProperty<Int32Property>(PropertyNames.Amount9).Value;
            Amount10 = newToken.GetProperty<Int32Property>(PropertyNames.Amount10).Value;
            Amount11 = newToken.GetProperty<Int32Property>(PropertyNames.Amount11).Value;
            Amount12 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount12).Value;
            Amount13 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount13).Value;
            Amount14 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount14).Value;

            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        /// <summary>
        /// Sets the dialog title and a plain-text help page.
        /// </summary>
        protected override void OnCustomizeConfigUIWindowProperties(PaintDotNet.PropertySystem.PropertyCollection props)
        {
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
            var versionNumber = Assembly.GetExecutingAssembly().GetName().Version;

            string staticName = string.Concat(" V", versionNumber.Major, ".", versionNumber.Minor, ".", versionNumber.Build, ".", versionNumber.Revision, "\n\n", NewtonFractalEffectPlugin.StaticDescription, "\n");
            
            props[ControlInfoPropertyNames.WindowTitle].Value = NewtonFractalEffectPlugin.StaticName;
            props[ControlInfoPropertyNames.WindowHelpContent].Value =
              string.Concat(NewtonFractalEffectPlugin.StaticName, staticName, "\n",
                            StaticCopyright);

            base.OnCustomizeConfigUIWindowProperties(props);
        }

        /// <summary>
        /// The host may split the work into batches of rectangles. Each rectangle in the range
        /// startIndex to startIndex+length is rendered on its own.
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
        /// Writes every pixel of one region. All coordinates are measured from the bounds of the
        /// whole selection, not from the region, so separate regions join up into one image.
        /// </summary>
        void Render(Surface dst, Surface src, Rectangle rect)
        {
            var selection = EnvironmentParameters.GetSelection(src.Bounds);
            // Uses the bounding box of the selection, so a non-rectangular selection still gets
            // one shared center.
            var rectangle = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            // Example: the default zoom setting of 16 gives a zoom of 0.16.
            double zoom = Amount1 / 100.0;
            // Example: the default of 0 gives 0.88888888, and the full slider range gives
            // 0.78888888 to 0.98888888.
            double omega = 0.88888888 + Amount6 / 1000.0;
            // The defaults of 75 and 5 give 7.5 and 0.5.
            double complexA = Amount7 / 10.0;
            double complexB = Amount8 / 10.0;
            // With the defaults, bgfreq is 0.5 and ang is π/4.
            bgfreq = Amount11 / 100.0;
            ang = Amount12 * Math.PI / 180.0;

            // These are longs, so hw / 2 and hh / 2 below are integer divisions. For example, a
            // width of 101 gives a half-width of 50.
            long hw = rectangle.Right - rectangle.Left;
            long hh = rectangle.Bottom - rectangle.Top;
            int i;
            int sym;
            ColorBgra ca;
            // Convergence tolerance. An exponent of 0 leaves it at 1, the loosest setting.
            double den = 1;

            // Maps exponent n to 1e-n. Values outside 0 to 17 cannot arrive because of the
            // property range.
            switch (Amount9)
            {
                case 0: break;

                case 1: den = 1e-1; break;

                case 2: den = 1e-2; break;

                case 3: den = 1e-3; break;

                case 4: den = 1e-4; break;

                case 5: den = 1e-5; break;

                case 6: den = 1e-6; break;

                case 7: den = 1e-7; break;

                case 8: den = 1e-8; break;

                case 9: den = 1e-9; break;

                case 10: den = 1e-10; break;

                case 11: den = 1e-11; break;

                case 12: den = 1e-12; break;

                case 13: den = 1e-13; break;

                case 14: den = 1e-14; break;

                case 15: den = 1e-15; break;

                case 16: den = 1e-16; break;

                case 17: den = 1e-17; break;
            }

            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                // Checked once per row, so a cancelled render stops within one row.
                if (IsCancelRequested)
                    return;

                // Squared vertical pixel offset from the selection center, shifted by the vertical
                // pan in hundredths. It does not depend on x, so it is computed once per row.
                double tmp = (y - rectangle.Top - hh / 2 - Amount3 / 100.0);
                tmp *= tmp;

                for (int x = rect.Left; x < rect.Right; x++)
                {
                    ca = src[x, y];

                    // val2 = squared Distance from center of selection
                    double val2 = (x - rectangle.Left - hw / 2 - Amount2 / 100.0);
                    // Together with tmp, this gives the squared pixel distance that is later
                    // passed to the color function as sqrt(val2 + tmp).
                    val2 *= val2;

                    // xx, yy = position of pixels in complex coordinate system
                    double xx = (x - rectangle.Left - hw / 2) * 100.0 / (zoom * hw) - Amount2 / 100.0;
                    // Maps the pixel into the complex plane so that a larger zoom shows a smaller
                    // area. Example: width 800, zoom 0.16, and a pixel 400 to the right of center
                    // gives xx = 400*100/128 = 312.5. At zoom 100 the same pixel gives 0.5.
                    double yy = (y - rectangle.Top - hh / 2) * 100.0 / (zoom * hh) - Amount3 / 100.0;

                    // Counts iterations from 1. If the loop never converges, i ends equal to
                    // Amount10, which is the maximum count.
                    for (i = 1; i < Amount10; i++)
                    {
                        // Powers up to the 8th are rebuilt from the current point on every pass,
                        // because the point changes.
                        double x2 = xx * xx;
                        double x3 = x2 * xx;
                        double x4 = x3 * xx;
                        double x5 = x4 * xx;
                        double x6 = x5 * xx;
                        double x7 = x6 * xx;
                        double x8 = x7 * xx;
                        double y2 = yy * yy;
                        double y3 = y2 * yy;
                        double y4 = y3 * yy;
                        double y5 = y4 * yy;
                        double y6 = y5 * yy;
                        double y7 = y6 * yy;
                        double y8 = y7 * yy;

                        // Temp = denominateur
                        double Temp = (x2 + y2) / 2;
                        // Squaring three times raises ((x²+y²)/2) to the 8th power. For example,
                        // the point (2, 0) gives 2⁸ = 256, and (1, 1) gives 1.
                        Temp *= Temp;
                        Temp *= Temp;
                        Temp *= Temp;

                        // The defaults give Temp2 = 7.5*9 = 67.5 and Temp3 = 67.5*0.5 = 33.75.
                        double Temp2 = complexA * Amount5;
                        double Temp3 = Temp2 * complexB;

                        // xold =  newy ; yold =  newx
                        double xold = omega * yy - (Amount5 * x7 * yy - Temp2 * x5 * y3 + Temp2 * x3 * y5 - Amount5 * xx * y7) / Temp;
                        // Each new coordinate is omega times the old one plus or minus a degree-8
                        // polynomial divided by Temp. The naming is swapped, so yold holds the new
                        // real part and xold holds the new imaginary part.
                        double yold = omega * xx + (x8 - Temp3 * x6 * y2 + 2.5 * Temp3 * x4 * y4 - Temp3 * x2 * y6 + y8) / Temp;

                        // Stops when both coordinates moved less than den in this step, leaving i
                        // as the iteration at which the point settled.
                        if ((Math.Abs(yold - xx) < den) && (Math.Abs(xold - yy) < den))
                        {
                            // Early exit
                            break;
                        }
                        // Advances to the new point only after the convergence test, so the test
                        // always compares consecutive iterates.
                        xx = yold;
                        yy = xold;
                    }
                    // Keeps the first count, because the symmetry pass reuses i.
                    sym = i;
                    if (Amount14)
                    {
                        // Starts a second iteration from the pixel reflected through the selection
                        // center, measuring from the right and bottom edges instead of the left
                        // and top.
                        xx = (rectangle.Right - x - hw / 2) * 100.0 / (zoom * hw) - Amount2 / 100.0;
                        yy = (rectangle.Bottom - y - hh / 2) * 100.0 / (zoom * hh) - Amount3 / 100.0;

                        // Runs the same iteration as the first pass on the reflected point.
                        for (i = 1; i < Amount10; i++)
                        {
                            double x2 = xx * xx;
                            double x3 = x2 * xx;
                            double x4 = x3 * xx;
                            double x5 = x4 * xx;
                            double x6 = x5 * xx;
                            double x7 = x6 * xx;
                            double x8 = x7 * xx;
                            double y2 = yy * yy;
                            double y3 = y2 * yy;
                            double y4 = y3 * yy;
                            double y5 = y4 * yy;
                            double y6 = y5 * yy;
                            double y7 = y6 * yy;
                            double y8 = y7 * yy;

                            // Temp = denominateur
                            double Temp = (x2 + y2) / 2;
                            Temp *= Temp;
                            Temp *= Temp;
                            Temp *= Temp;

                            double Temp2 = complexA * Amount5;
                            double Temp3 = Temp2 * complexB;

                            // xold =  newy ; yold =  newx
                            double xold = omega * yy - (Amount5 * x7 * yy - Temp2 * x5 * y3 + Temp2 * x3 * y5 - Amount5 * xx * y7) / Temp;
                            double yold = omega * xx + (x8 - Temp3 * x6 * y2 + 2.5 * Temp3 * x4 * y4 - Temp3 * x2 * y6 + y8) / Temp;

                            if ((Math.Abs(yold - xx) < den) && (Math.Abs(xold - yy) < den))
                            {
                                // Early exit
                                break;
                            }
                            xx = yold;
                            yy = xold;
                        }
                        // Averages the two counts with integer division. For example, 7 and 10
                        // give 8, which makes mirrored pixels share nearby colors.
                        sym += i;
                        sym /= 2;
                    }

                    // Both functions take the pixel's distance from the center and the iteration
                    // count. The checkbox chooses how the count is scaled into the color phase.
                    ca = Amount13 ? Func(Math.Sqrt(val2 + tmp), sym) : Funcb(Math.Sqrt(val2 + tmp), sym);
                    dst[x, y] = ca;
                }
            }
        }

        /// <summary>
        /// Adds the iteration count t directly to the phase in radians, and scales only the
        /// distance w from degrees. One extra iteration therefore shifts the hue by a whole radian
        /// times bgfreq.
        /// </summary>
        private ColorBgra Funcb(double w, double t)
        {
            double ph = bgfreq * (ang + t + (w) * Math.PI / 180.0);

            // The blue channel follows sin(ph), green follows cos(ph), and red follows -sin(ph),
            // each as 128 ± Amount4 and clamped to a byte. Example: Amount4 = 128 and ph = 0 give
            // blue 128, green 256 clamped to 255, and red 128.
            return ColorBgra.FromBgr(Int32Util.ClampToByte((int)(128 + Amount4 * Math.Sin(ph))), Int32Util.ClampToByte((int)(128 + Amount4 * Math.Sin(Math.PI / 2 + ph))), Int32Util.ClampToByte((int)(128 + Amount4 * Math.Sin(Math.PI + ph))));
        }

        private ColorBgra Func(double w, double t)
        {
            // t is the number of iterations, w is the distance from center of selection
            double ph = bgfreq * (ang + (t + w) * Math.PI / 180.0);

            // Uses the same three-channel sine palette as Funcb. Here the count and the distance
            // are both converted from degrees, so one iteration shifts the phase by only π/180
            // times bgfreq, which gives smoother color bands.
            return ColorBgra.FromBgr(Int32Util.ClampToByte((int)(128 + Amount4 * Math.Sin(ph))), Int32Util.ClampToByte((int)(128 + Amount4 * Math.Sin(Math.PI / 2 + ph))), Int32Util.ClampToByte((int)(128 + Amount4 * Math.Sin(Math.PI + ph))));
        }
    }
}
