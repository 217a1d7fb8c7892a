/*
 * Renders a Paint.NET texture effect that iterates a trigonometric map from each pixel's position
 * and colours the pixel by how many steps it takes to leave a distance limit.
 * OnCreatePropertyCollection and OnCreateConfigUI define nine settings and their labels, which
 * depend on the UI culture. The host then passes a token to OnSetRenderInfo, which copies the
 * settings into fields that Render and the three colour helpers read. OnRender hands each
 * rectangle of its slice to Render. Render maps coordinates relative to the whole selection rather
 * than to the rectangle, so separately rendered tiles line up.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

namespace FractalAttractorEffect
{
    /// <summary>
    /// Links the effect to PluginSupportInfo, which supplies the author, version and link metadata
    /// to the host.
    /// </summary>
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Fractal Attractor")]
    public class FractalAttractorEffectPlugin : PropertyBasedEffect
    {
        /// <summary>
        /// Keys of the nine settings. The same names tie together the property collection, the UI
        /// labels and the token reads in OnSetRenderInfo.
        /// </summary>
        public enum PropertyNames
        {
            distX,
            distY,
            details,
            formula,
            zoom,
            level,
            center,
            mode,
            channels
        }

        /// <summary>
        /// Render compares the ordinal of this choice. Ordinals 0 to 3 each pick one map, and 4 to
        /// 7 make Render cycle through the maps on successive steps.
        /// </summary>
        public enum formulaOptions
        {
            formulaOption1,
            formulaOption2,
            formulaOption3,
            formulaOption4,
            formulaOption5,
            formulaOption6,
            formulaOption7,
            formulaOption8
        }

        /// <summary>
        /// Each option is a permutation of which computed wave feeds the red, green and blue
        /// output. The labels in OnCreateConfigUI list the source for red, green and blue in that
        /// order.
        /// </summary>
        public enum channelsOptions
        {
            channelsOption1,
            channelsOption2,
            channelsOption3,
            channelsOption4,
            channelsOption5,
            channelsOption6
        }

        /// <summary>
        /// Ordinal 0 draws grey. Ordinals 1, 2 and 3 pick the sine, cosine and tangent colour
        /// helpers.
        /// </summary>
        public enum modeOptions
        {
            modeOption1,
            modeOption2,
            modeOption3,
            modeOption4
        }

        /// <summary>
        /// Read once when the class is initialised. The comparisons match only when the English
        /// name is exactly "French" or "Russian"; any other name falls through to the English
        /// texts.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

        /// <summary>
        /// Added to every step's result; the escape test measures distance from the point (distX,
        /// distY).
        /// </summary>
        private int distX;
        private int distY;
        /// <summary>
        /// Escape limit on the Manhattan distance from the (distX, distY) point; the range is 0 to
        /// 100000.
        /// </summary>
        private int details;
        /// <summary>
        /// Holds the enum ordinal, not the enum, so Render can compare it with numbers and with the
        /// choice counter.
        /// </summary>
        private byte formula;
        /// <summary>
        /// Render divides coordinates by zoom * PI inside the trig calls, so larger values stretch
        /// the pattern.
        /// </summary>
        private int zoom;
        /// <summary>
        /// Scales the step count into a colour value; the range is 1 to 100.
        /// </summary>
        private int level;
        /// <summary>
        /// Each component lies in -1..1 and moves the origin by that fraction of half the
        /// selection's width or height.
        /// </summary>
        private Pair<double, double> center;
        private byte mode;
        private byte channels;

        /// <summary>
        /// Name shown in the menu and the window title, chosen through CICC.
        /// </summary>
        public static string StaticName
        {
            get
            {
                if (CICC == "French")
                {
                    return "Attraction fractale";
                }
                else if (CICC == "Russian")
                {
                   return "Фрактал аттрактор";
                }
                else
                {
                    return "Fractal attractor";
                }
            }
        }

        public static string StaticDescription
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "Attraction fractale effet de génération de fractale inspiré par http://fractal-gallery.example/fractals/thorn";

                    case "ru":
                        return "Fractal attractor texture generator inspired by http://fractal-gallery.example/fractals/thorn";

                    default:
                        return "Fractal attractor texture generator inspired by http://fractal-gallery.example/fractals/thorn";
                }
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
        /// Loads an embedded resource that is looked up relative to this type's namespace; a new
        /// Bitmap is built on every read.
        /// </summary>
        public static Image StaticIcon
        {
            get
            {
                return new Bitmap(typeof(FractalAttractorEffectPlugin), "fractal attractor.png");
            }
        }

        /// <summary>
        /// Places the effect in the "Texture" submenu; the Configurable flag makes the host open
        /// the settings dialog.
        /// </summary>
        public FractalAttractorEffectPlugin()
            : base(StaticName, StaticIcon, "Texture", EffectFlags.Configurable)
        {
        }

        /// <summary>
        /// The defaults and ranges set here bound every value that OnSetRenderInfo later copies,
        /// for example level 1..100 and center -1..1 on each axis.
        /// </summary>
        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();

            props.Add(new Int32Property(PropertyNames.distX, 0, -10000, 10000));
            props.Add(new Int32Property(PropertyNames.distY, 0, -10000, 10000));
            props.Add(new Int32Property(PropertyNames.details, 1000, 0, 100000));
            props.Add(StaticListChoiceProperty.CreateForEnum(PropertyNames.formula, formulaOptions.formulaOption1, false));
            props.Add(new Int32Property(PropertyNames.zoom, 50, 0, 1000));
            props.Add(new Int32Property(PropertyNames.level, 100, 1, 100));
            props.Add(new DoubleVectorProperty(PropertyNames.center, Pair.Create(0.0, 0.0), Pair.Create(-1.0, -1.0), Pair.Create(1.0, 1.0)));
            props.Add(StaticListChoiceProperty.CreateForEnum(PropertyNames.mode, modeOptions.modeOption1, false));
            props.Add(StaticListChoiceProperty.CreateForEnum(PropertyNames.channels, channelsOptions.channelsOption1, false));

            List<PropertyCollectionRule> rules = new List<PropertyCollectionRule>();

            // Makes the channel choice read-only while mode equals its first option (grey),
            // because grey rendering never reads channels.
            rules.Add(new ReadOnlyBoundToValueRule<object, StaticListChoiceProperty>(
                PropertyNames.channels,
                PropertyNames.mode,
                modeOptions.modeOption1,
                false));

            return new PropertyCollection(props, rules);
        }

        /// <summary>
        /// Labels are set in layers. The neutral names are applied first, then the culture branch
        /// sets or overrides them. For example, zoom stays "Zoom" except in Russian.
        /// </summary>
        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);

            PropertyControlInfo formula = configUI.FindControlForPropertyName(PropertyNames.formula);
            formula.SetValueDisplayName(formulaOptions.formulaOption1, "Normal");
            formula.SetValueDisplayName(formulaOptions.formulaOption3, "Tangeante");
            formula.SetValueDisplayName(formulaOptions.formulaOption4, "ArcTan");
            formula.SetValueDisplayName(formulaOptions.formulaOption5, "Chaos1");
            formula.SetValueDisplayName(formulaOptions.formulaOption6, "Chaos2");
            formula.SetValueDisplayName(formulaOptions.formulaOption7, "Chaos3");
            formula.SetValueDisplayName(formulaOptions.formulaOption8, "Chaos4");

            configUI.SetPropertyControlValue(PropertyNames.zoom, ControlInfoPropertyNames.DisplayName, "Zoom");
            configUI.SetPropertyControlValue(PropertyNames.center, ControlInfoPropertyNames.DisplayName, "Origine");
            configUI.SetPropertyControlValue(PropertyNames.center, ControlInfoPropertyNames.SliderLargeChangeX, 0.05);
            configUI.SetPropertyControlValue(PropertyNames.center, ControlInfoPropertyNames.SliderSmallChangeX, 0.25);
            configUI.SetPropertyControlValue(PropertyNames.center, ControlInfoPropertyNames.UpDownIncrementX, 0.01);
            configUI.SetPropertyControlValue(PropertyNames.center, ControlInfoPropertyNames.SliderLargeChangeY, 0.05);
            configUI.SetPropertyControlValue(PropertyNames.center, ControlInfoPropertyNames.SliderSmallChangeY, 0.25);
            configUI.SetPropertyControlValue(PropertyNames.center, ControlInfoPropertyNames.UpDownIncrementY, 0.01);
            configUI.SetPropertyControlValue(PropertyNames.center, ControlInfoPropertyNames.Multiline, 3);

            // Puts the selected area of the source image under the center picker, so the origin
            // can be placed over the picture.
            Rectangle roi = EnvironmentParameters.GetSelection(EnvironmentParameters.SourceSurface.Bounds).GetBoundsInt();
            Bitmap imageBitmap = EnvironmentParameters.SourceSurface.CreateAliasedBitmap(roi);
            ImageResource imageResource = ImageResource.FromImage(imageBitmap);
            configUI.SetPropertyControlValue(PropertyNames.center, ControlInfoPropertyNames.StaticImageUnderlay, imageResource);

            PropertyControlInfo mode = configUI.FindControlForPropertyName(PropertyNames.mode);
            PropertyControlInfo channels = configUI.FindControlForPropertyName(PropertyNames.channels);

            // These labels stay for every culture except French, which replaces "g" with "v".
            channels.SetValueDisplayName(channelsOptions.channelsOption1, "rgb");
            channels.SetValueDisplayName(channelsOptions.channelsOption2, "rbg");
            channels.SetValueDisplayName(channelsOptions.channelsOption3, "brg");
            channels.SetValueDisplayName(channelsOptions.channelsOption4, "bgr");
            channels.SetValueDisplayName(channelsOptions.channelsOption5, "gbr");
            channels.SetValueDisplayName(channelsOptions.channelsOption6, "grb");

            // Same culture test as StaticName, so the dialog labels and the title agree.
            if (CICC == "French")
            {
                configUI.SetPropertyControlValue(PropertyNames.distX, ControlInfoPropertyNames.DisplayName, "Déformation X");
                configUI.SetPropertyControlValue(PropertyNames.distY, ControlInfoPropertyNames.DisplayName, "Déformation Y");
                configUI.SetPropertyControlValue(PropertyNames.details, ControlInfoPropertyNames.DisplayName, "Détails");
                configUI.SetPropertyControlValue(PropertyNames.formula, ControlInfoPropertyNames.DisplayName, "Formule");

                formula.SetValueDisplayName(formulaOptions.formulaOption2, "Echanger H/V");

                configUI.SetPropertyControlValue(PropertyNames.level, ControlInfoPropertyNames.DisplayName, "Niveau");
                configUI.SetPropertyControlValue(PropertyNames.mode, ControlInfoPropertyNames.DisplayName, "Mode couleur");

                mode.SetValueDisplayName(modeOptions.modeOption1, "Gris");
                mode.SetValueDisplayName(modeOptions.modeOption2, "Arc-en-ciel S");
                mode.SetValueDisplayName(modeOptions.modeOption3, "Arc-en-ciel C");
                mode.SetValueDisplayName(modeOptions.modeOption4, "Arc-en-ciel T");

                configUI.SetPropertyControlValue(PropertyNames.channels, ControlInfoPropertyNames.DisplayName, "Canaux couleurs");

                channels.SetValueDisplayName(channelsOptions.channelsOption1, "rvb");
                channels.SetValueDisplayName(channelsOptions.channelsOption2, "rbv");
                channels.SetValueDisplayName(channelsOptions.channelsOption3, "brv");
                channels.SetValueDisplayName(channelsOptions.channelsOption4, "bvr");
                channels.SetValueDisplayName(channelsOptions.channelsOption5, "vbr");
                channels.SetValueDisplayName(channelsOptions.channelsOption6, "vrb");
            }
            else if (CICC == "Russian")
            {
                configUI.SetPropertyControlValue(PropertyNames.distX, ControlInfoPropertyNames.DisplayName, "Искажение по X");
                configUI.SetPropertyControlValue(PropertyNames.distY, ControlInfoPropertyNames.DisplayName, "Искажение по Y");
                configUI.SetPropertyControlValue(PropertyNames.details, ControlInfoPropertyNames.DisplayName, "Детализация");
                configUI.SetPropertyControlValue(PropertyNames.formula, ControlInfoPropertyNames.DisplayName, "Формула");

                formula.SetValueDisplayName(formulaOptions.formulaOption1, "Стандарт");
                formula.SetValueDisplayName(formulaOptions.formulaOption2, "Поворот по горизонтали и вертикали");
                formula.SetValueDisplayName(formulaOptions.formulaOption3, "Тангенс");
                formula.SetValueDisplayName(formulaOptions.formulaOption4, "Арктангенс");
                formula.SetValueDisplayName(formulaOptions.formulaOption5, "Хаос1");
                formula.SetValueDisplayName(formulaOptions.formulaOption6, "Хаос2");
                formula.SetValueDisplayName(formulaOptions.formulaOption7, "Хаос3");
                formula.SetValueDisplayName(formulaOptions.formulaOption8, "Хаос4");

                configUI.SetPropertyControlValue(PropertyNames.zoom, ControlInfoPropertyNames.DisplayName, "Масштаб");
                configUI.SetPropertyControlValue(PropertyNames.level, ControlInfoPropertyNames.DisplayName, "Уровень");
                configUI.SetPropertyControlValue(PropertyNames.center, ControlInfoPropertyNames.DisplayName, "Позиция");
                configUI.SetPropertyControlValue(PropertyNames.mode, ControlInfoPropertyNames.DisplayName, "Цветовой режим");

                mode.SetValueDisplayName(modeOptions.modeOption1, "Оттенки серого");
                mode.SetValueDisplayName(modeOptions.modeOption2, "Радуга S");
                mode.SetValueDisplayName(modeOptions.modeOption3, "Радуга C");
                mode.SetValueDisplayName(modeOptions.modeOption4, "Радуга T");

                // No Russian channel labels follow, so the Latin names set earlier remain.
                configUI.SetPropertyControlValue(PropertyNames.channels, ControlInfoPropertyNames.DisplayName, "Каналы цвета");
            }
            else
            {
                configUI.SetPropertyControlValue(PropertyNames.distX, ControlInfoPropertyNames.DisplayName, "Distort X");
                configUI.SetPropertyControlValue(PropertyNames.distY, ControlInfoPropertyNames.DisplayName, "Distort Y");
                configUI.SetPropertyControlValue(PropertyNames.details, ControlInfoPropertyNames.DisplayName, "Details");
                configUI.SetPropertyControlValue(PropertyNames.formula, ControlInfoPropertyNames.DisplayName, "Formula");

                formula.SetValueDisplayName(formulaOptions.formulaOption2, "Flip H/V");
                formula.SetValueDisplayName(formulaOptions.formulaOption3, "Tangeante");
                formula.SetValueDisplayName(formulaOptions.formulaOption4, "ArcTan");
                formula.SetValueDisplayName(formulaOptions.formulaOption5, "Chaos1");
                formula.SetValueDisplayName(formulaOptions.formulaOption6, "Chaos2");
                formula.SetValueDisplayName(formulaOptions.formulaOption7, "Chaos3");
                formula.SetValueDisplayName(formulaOptions.formulaOption8, "Chaos4");

                configUI.SetPropertyControlValue(PropertyNames.level, ControlInfoPropertyNames.DisplayName, "Level");
                configUI.SetPropertyControlValue(PropertyNames.mode, ControlInfoPropertyNames.DisplayName, "Color mode");

                mode.SetValueDisplayName(modeOptions.modeOption1, "Grey");
                mode.SetValueDisplayName(modeOptions.modeOption2, "Rainbow S");
                mode.SetValueDisplayName(modeOptions.modeOption3, "Rainbow C");
                mode.SetValueDisplayName(modeOptions.modeOption4, "Rainbow T");

                configUI.SetPropertyControlValue(PropertyNames.channels, ControlInfoPropertyNames.DisplayName, "Color channels");
            }

            return configUI;
        }

        /// <summary>
        /// Runs before rendering and stores every setting in a field. Render and the colour helpers
        /// read only these fields, not the token.
        /// </summary>
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            distX = newToken.GetProperty<Int32Property>(PropertyNames.distX).Value;
            distY = newToken.GetProperty<Int32Property>(PropertyNames.distY).Value;
            details = newToken.GetProperty<Int32Property>(PropertyNames.details).Value;
            // The double cast turns the boxed enum into its ordinal, which becomes 0 for the first
            // option.
            formula = (byte)(int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.formula).Value;
            zoom = newToken.GetProperty<Int32Property>(PropertyNames.zoom).Value;
            level = newToken.GetProperty<Int32Property>(PropertyNames.level).Value;
            center = newToken.GetProperty<DoubleVectorProperty>(PropertyNames.center).Value;
            mode = (byte)(int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.mode).Value;
            channels = (byte)(int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.channels).Value;
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            string s = " V" + ver.Major + "." + ver.Minor + "." + ver.Build + "." + ver.Revision +
                "\n\n" + StaticDescription + "\n";
            props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + s + "\n" + StaticCopyright;
            base.OnCustomizeConfigUIWindowProperties(props);
        }

        /// <summary>
        /// Renders only the slice from startIndex through startIndex + length - 1 of rois. Each
        /// rectangle is drawn independently by Render.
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
        /// Turns a scaled step count into a colour from three sine waves a quarter and a half turn
        /// apart. For w = 0, Phase is 0 and red = 128, green = 255, blue = 128 after truncation.
        /// Each wave stays within 1..255.
        /// </summary>
        private ColorBgra DoubleToColorSin(double w)
        {
            int r, g, b;
            int Red, Green, Blue;
            double Phase = w / Math.PI;

            Red = (int)(128 + 127 * Math.Sin(Phase));
            Green = (int)(128 + 127 * Math.Sin(Phase + Math.PI / 2));
            Blue = (int)(128 + 127 * Math.Sin(Phase + Math.PI));
            // Any value of 5 or above takes the last case (green, red, blue).
            if (channels == 0)
            {
                r = Red;
                g = Green;
                b = Blue;
            }
            else if (channels == 1)
            {
                r = Red;
                g = Blue;
                b = Green;
            }
            else if (channels == 2)
            {
                r = Blue;
                g = Red;
                b = Green;
            }
            else if (channels == 3)
            {
                r = Blue;
                g = Green;
                b = Red;
            }
            else if (channels == 4)
            {
                r = Green;
                g = Blue;
                b = Red;
            }
            else
            {
                r = Green;
                g = Red;
                b = Blue;
            }
            // FromBgr takes blue first, so the arguments are in reverse order to r, g, b.
            return ColorBgra.FromBgr(
                        Int32Util.ClampToByte(b),
                        Int32Util.ClampToByte(g),
                        Int32Util.ClampToByte(r));
        }

        /// <summary>
        /// Same scheme as DoubleToColorSin but with cosines. For w = 0 this gives red = 255, green
        /// = 128 and blue = 1.
        /// </summary>
        private ColorBgra DoubleToColorCos(double w)
        {
            int r, g, b;
            int Red, Green, Blue;
            double Phase = w / Math.PI;

            Red = (int)(128 + 127 * Math.Cos(Phase));
            Green = (int)(128 + 127 * Math.Cos(Phase + Math.PI / 2));
            Blue = (int)(128 + 127 * Math.Cos(Phase + Math.PI));
             if (channels == 0)
            {
                r = Red;
                g = Green;
                b = Blue;
            }
            else if (channels == 1)
            {
                r = Red;
                g = Blue;
                b = Green;
            }
            else if (channels == 2)
            {
                r = Blue;
                g = Red;
                b = Green;
            }
            else if (channels == 3)
            {
                r = Blue;
                g = Green;
                b = Red;
            }
            else if (channels == 4)
            {
                r = Green;
                g = Blue;
                b = Red;
            }
            else
            {
                r = Green;
                g = Red;
                b = Blue;
            }
            return ColorBgra.FromBgr(
                        Int32Util.ClampToByte(b),
                        Int32Util.ClampToByte(g),
                        Int32Util.ClampToByte(r));
        }

        /// <summary>
        /// Tangent is unbounded, so the raw values can be far outside 0..255 and only the clamp
        /// keeps them in range. Tan has period PI, so Red and Blue come out almost equal.
        /// </summary>
        private ColorBgra DoubleToColorTan(double w)
        {
            int r, g, b;
            int Red, Green, Blue;
            double Phase = w / Math.PI;

            Red = (int)(128 + 127 * Math.Tan(Phase));
            Green = (int)(128 + 127 * Math.Tan(Phase + Math.PI / 2));
            Blue = (int)(128 + 127 * Math.Tan(Phase + Math.PI));
            if (channels == 0)
            {
                r = Red;
                g = Green;
                b = Blue;
            }
            else if (channels == 1)
            {
                r = Red;
                g = Blue;
                b = Green;
            }
            else if (channels == 2)
            {
                r = Blue;
                g = Red;
                b = Green;
            }
            else if (channels == 3)
            {
                r = Blue;
                g = Green;
                b = Red;
            }
            else if (channels == 4)
            {
                r = Green;
                g = Blue;
                b = Red;
            }
            else
            {
                r = Green;
                g = Red;
                b = Blue;
            }
            return ColorBgra.FromBgr(
                        Int32Util.ClampToByte(b),
                        Int32Util.ClampToByte(g),
                        Int32Util.ClampToByte(r));
        }

        /// <summary>
        /// rect is the tile being written, while roi is the whole selection and fixes the
        /// coordinate mapping. With W &gt; 0, (MaxX - minX) / W is 1, so one pixel is one unit of
        /// the plane.
        /// </summary>
        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            Rectangle roi = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            // Shared divisor for every trig argument below.
            double Mz = zoom * Math.PI;
            int W = roi.Right - roi.Left;
            int H = roi.Bottom - roi.Top;
            int i0X = W / 2 + roi.Left;
            int i0Y = H / 2 + roi.Top;
            // Escape limit on |x0 - distX| + |y0 - distY|.
            double Cox = details;
            // At most 256 steps (k from 0 to 255). A pixel that never escapes ends with k = 256.
            int Iter_max = 255;
            double minX = roi.Left;
            double MaxX = roi.Right;
            double minY = roi.Top;
            double MaxY = roi.Bottom;
            double Mov_X = distX;
            double Mov_Y = distY;
            double zx, zy, x0, y0;
            int k;
            double xnew = 0;
            double ynew = 0;
            // Declared outside the pixel loops, so for formulas 4 to 7 the cycle position carries
            // over from one pixel to the next within a call. Each call of Render starts it again
            // at 0.
            int choice = 0;

            for (int i = rect.Top; i < rect.Bottom; i++)
            {
                // Maps row i to the plane relative to the selection middle; center shifts it by a
                // fraction of half the selection. Example: H = 200, top 0, center 0.5 gives
                // -100 - 50 + i.
                double Cy0 = -i0Y + -(H / 2) * center.Second + i * (MaxY - minY) / H;
                // A zero coordinate is moved to 0.01, so no row starts exactly on the axis;
                // columns get the same treatment below.
                if (Cy0 == 0)
                    Cy0 = 0.01;
                // Checked once per row, so cancelling stops at a row boundary.
                if (IsCancelRequested) return;
                for (int j = rect.Left; j < rect.Right; j++)
                {
                    // Same mapping as for rows. With W = 200, Left 0 and center.First -0.5, i0X =
                    // 100, so Cx0 = -100 + 50 + j and column 50 maps to 0, which then becomes
                    // 0.01.
                    double Cx0 = -i0X + -(W / 2) * center.First + j * (MaxX - minX) / W;
                    if (Cx0 == 0)
                        Cx0 = 0.01;
                    x0 = Cx0;
                    y0 = Cy0;
                    // k counts completed steps; when the escape test breaks the loop, k is the
                    // index of the step that escaped.
                    for (k = 0; k <= Iter_max; ++k)
                    {
                        zx = x0;
                        zy = y0;
                        // With formula 4 to 7, choice selects the map. When choice is above 3, no
                        // branch runs, and xnew and ynew keep the previous step's values.
                        if (formula == 0 || ((formula > 3) && (choice == 0)))
                        {
                            xnew = Math.Cos(zy / Mz);
                            ynew = Math.Sin(zx / Mz);
                        }
                        else if (formula == 1 || ((formula > 3) && (choice == 1)))
                        {
                            xnew = Math.Sin(zy / Mz);
                            ynew = Math.Cos(zx / Mz);
                        }
                        else if (formula == 2 || ((formula > 3) && (choice == 2)))
                        {
                            xnew = Math.Tan(zy / Mz);
                            ynew = Math.Tan(zx / Mz);
                        }
                        else if (formula == 3 || ((formula > 3) && (choice == 3)))
                        {
                            xnew = Math.Atan(zy / Mz);
                            ynew = Math.Atan(zx / Mz);
                        }
                        // Each new coordinate is the old one divided by the map's value, plus the
                        // offset. A zero divisor sends that coordinate straight to the offset.
                        if (xnew == 0)
                            x0 = Mov_X;
                        else
                            x0 = zx / xnew + Mov_X;
                        if (ynew == 0)
                            y0 = Mov_Y; 
                        else
                            y0 = zy / ynew + Mov_Y;
                        // Advances the cycle through 0..formula. With formula 5, choice runs 0, 1,
                        // 2, 3, 4, 5, 0, and so on. With formula 0, it goes back to 0 after every
                        // step.
                        choice += 1;
                        if (choice > formula)
                            choice = 0;
                        // Stops once the point is farther than details from the offset in
                        // Manhattan distance. With details 0, any move away from the offset
                        // escapes.
                        if ((Math.Abs(x0 - Mov_X) + Math.Abs(y0 - Mov_Y)) > Cox)
                            break;
                    }
                    // A pixel in the selection's middle column that never escaped is drawn with k
                    // = 0 instead of 256.
                    if (k > 255 && j == i0X)
                        k = 0;
                    // Integer arithmetic then a clamp: k = 20 with level 100 gives 200, while k =
                    // 30 gives 300 and is clamped to 255.
                    byte color_value = Int32Util.ClampToByte(k * level / 10);

                    // The colour modes divide by 100.0 rather than 10, so k = 50 with level 100
                    // passes w = 50.0 to the helper.
                    if (mode == 1)
                        dst[j, i] = DoubleToColorSin(k * level / 100.0);
                    else if (mode == 2)
                        dst[j, i] = DoubleToColorCos(k * level / 100.0);
                    else if (mode == 3)
                        dst[j, i] = DoubleToColorTan(k * level / 100.0);
                    else
                        dst[j, i] = ColorBgra.FromBgr(color_value, color_value, color_value);
                }
            }
        }
    }
}
