/*
 * Paint.NET effect that paints every pixel with a color computed only from its position: the
 * distance to an origin, rounded down to a step size, wraps with modulo inside a per-channel
 * range. OnCreatePropertyCollection defines the settings and their rules, OnCreateConfigUI labels
 * them in French, Russian or English, and OnSetRenderInfo copies the token values into private
 * fields. OnRender then hands each rectangle to Render, which reads only those fields, so
 * OnSetRenderInfo must run before any render call. The source pixel is read, but all four of its
 * channels are overwritten, so the source image's colors never reach the output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Drawing.Imaging;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

namespace ColorModuloEffect
{
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Color Modulo")]
    public class ColorModuloEffectPlugin : PropertyBasedEffect
    {
        /// <summary>
        /// Evaluated once, when the class is first used, from the current thread's UI culture. The
        /// English, French or Russian branches compare it with exact strings, so a culture whose
        /// English name includes a region falls through to the English text.
        /// </summary>
        public static string CICC
            = System.Threading.Thread.CurrentThread.CurrentUICulture.EnglishName;

        /// <summary>
        /// Picks the menu and window name from CICC and falls back to English for any other
        /// culture.
        /// </summary>
        public static string StaticName
        {
            get
            {
                if (CICC == "French")
                    return "Modulo des couleurs";
                else if (CICC == "Russian")
                    return "Цвета по модулю";
                else
                    return "Color Modulo";
            }
        }

        public static string StaticDescription
        {
            get
            {
                // Unlike the other localized members, this reads CurrentUICulture.Name on every
                // call and matches only the neutral names "fr" and "ru". Any other name gets the
                // English text.
                switch (System.Globalization.CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "Texture modulo centré de couleurs\n" +
                               "à utiliser de préférence avec un diviseur entier pour avoir des scetions égales. \n" +
                               "Exemple pour une image 800x600, de bonnes valeurs sont 200, 100, 50, 25, 10, etc.";
                    case "ru":
                        return "Текстура цвета по модулю.\n" +
                               "Наилучшее использование, когда соответствующие делители имеют равные значения.\n" +
                               "Например, для изображений 800х600 хорошие значения 200, 100, 50, 25, 10 и так далее.";
                    default:
                        return "Color modulo Texture centered\n" +
                               "Better to use it with an entire divisor to have equal sections. \n" +
                               "Example for an 800x600 image, good values are 200, 100, 50, 25, 10, and so on.";
                }
            }
        }

        public static string StaticCopyright
        {
            get
            {
                if (CICC == "French")
                    return "Copyright ©2017 par Alex Sample\nTous droits réservés.";
                else if (CICC == "Russian")
                    return "Copyright ©Alex Sample, 2017\nВсе права защищены.";
                else
                    return "Copyright ©2017 by Alex Sample\nAll rights reserved.";
            }
        }

        public static Image StaticIcon
        {
            get
            {
                // Loads the icon as a manifest resource looked up by this type's namespace and the
                // given file name, and builds a new Bitmap on every get.
                return new Bitmap(typeof(ColorModuloEffectPlugin), "ColorModulo.png");
            }
        }

        public static string SubmenuName
        {
            get { return "Texture"; }
        }

        /// <summary>
        /// EffectFlags.Configurable makes the host show the dialog built by OnCreateConfigUI before
        /// rendering.
        /// </summary>
        public ColorModuloEffectPlugin()
            : base(StaticName, StaticIcon, SubmenuName, EffectFlags.Configurable)
        {}

        /// <summary>
        /// These values key the properties in OnCreatePropertyCollection, OnCreateConfigUI and
        /// OnSetRenderInfo, so a property must use the same member in all three places.
        /// </summary>
        public enum PropertyNames
        {
            MinRed,
            MaxRed,
            MinGrn,
            MaxGrn,
            MinBlu,
            MaxBlu,
            CLink,
            Wspectre,
            Centered,
            Alpha,
            AlphaLvl,
            Steps
        }

        /// <summary>
        /// Render uses the ordinal of each option, 0 through 4, rather than the name, so reordering
        /// these members changes which transparency formula applies.
        /// </summary>
        public enum AlphaOptions
        {
            AlphaOptionsNone,
            AlphaOptionsDark1,
            AlphaOptionsDark2,
            AlphaOptionsLight1,
            AlphaOptionsLight2
        }

        /// <summary>
        /// Every channel bound and AlphaLvl is limited to 0..255. Steps starts at 1 because Render
        /// divides by it.
        /// </summary>
        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();
            props.Add(new Int32Property(PropertyNames.MinRed, 0, 0, 255));
            props.Add(new Int32Property(PropertyNames.MaxRed, 100, 0, 255));
            props.Add(new Int32Property(PropertyNames.MinGrn, 0, 0, 255));
            props.Add(new Int32Property(PropertyNames.MaxGrn, 100, 0, 255));
            props.Add(new Int32Property(PropertyNames.MinBlu, 0, 0, 255));
            props.Add(new Int32Property(PropertyNames.MaxBlu, 100, 0, 255));
            props.Add(new BooleanProperty(PropertyNames.CLink, false));
            props.Add(new BooleanProperty(PropertyNames.Wspectre, true));
            props.Add(new BooleanProperty(PropertyNames.Centered, false));
            props.Add(StaticListChoiceProperty.CreateForEnum<AlphaOptions>(PropertyNames.Alpha, AlphaOptions.AlphaOptionsNone, false));
            props.Add(new Int32Property(PropertyNames.AlphaLvl, 255, 0, 255));
            props.Add(new Int32Property(PropertyNames.Steps, 1, 1, 255));

            List<PropertyCollectionRule> propRules = new List<PropertyCollectionRule>();
            // Each channel gets its own rule for the min/max pair. Render also swaps a reversed
            // pair itself, so a minimum above its maximum still renders.
            propRules.Add(new SoftMutuallyBoundMinMaxRule<int, Int32Property>(PropertyNames.MinRed, PropertyNames.MaxRed));
            propRules.Add(new SoftMutuallyBoundMinMaxRule<int, Int32Property>(PropertyNames.MinGrn, PropertyNames.MaxGrn));
            propRules.Add(new SoftMutuallyBoundMinMaxRule<int, Int32Property>(PropertyNames.MinBlu, PropertyNames.MaxBlu));

            // The green and blue bounds become read-only or editable with the CLink checkbox.
            // Whatever they show, OnSetRenderInfo replaces them with the red bounds when CLink is
            // set.
            propRules.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.MinGrn, PropertyNames.CLink, false));
            propRules.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.MinBlu, PropertyNames.CLink, false));
            propRules.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.MaxGrn, PropertyNames.CLink, false));
            propRules.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.MaxBlu, PropertyNames.CLink, false));
            // Render only uses the AlphaLvl slider when Alpha is AlphaOptionsNone, so the slider's
            // editability is tied to that choice.
            propRules.Add(new ReadOnlyBoundToValueRule<object, StaticListChoiceProperty>(PropertyNames.AlphaLvl, PropertyNames.Alpha, AlphaOptions.AlphaOptionsNone, true));

            return new PropertyCollection(props, propRules);
        }

        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            // Starts from the default layout. The checkbox captions and the Max sliders' labels
            // are then blanked, so each Max slider sits under its Min slider's "mini / maxi"
            // label. The checkbox text goes into Description instead.
            ControlInfo configUI = CreateDefaultConfigUI(props);
            configUI.SetPropertyControlValue(PropertyNames.CLink, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Wspectre, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Centered, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.MaxRed, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.MaxGrn, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.MaxBlu, ControlInfoPropertyNames.DisplayName, string.Empty);
            // FromBgr takes blue, green, red in that order, so (100, 100, 255) tints the red
            // sliders red. The same colour is given for both ends, so the sliders are not graded.
            configUI.SetPropertyControlValue(PropertyNames.MinRed, ControlInfoPropertyNames.SliderColors, new ColorBgra[] { ColorBgra.FromBgr(100, 100, 255), ColorBgra.FromBgr(100, 100, 255) });
            configUI.SetPropertyControlValue(PropertyNames.MaxRed, ControlInfoPropertyNames.SliderColors, new ColorBgra[] { ColorBgra.FromBgr(100, 100, 255), ColorBgra.FromBgr(100, 100, 255) });
            configUI.SetPropertyControlValue(PropertyNames.MinGrn, ControlInfoPropertyNames.SliderColors, new ColorBgra[] { ColorBgra.FromBgr(100, 255, 100), ColorBgra.FromBgr(100, 255, 100) });
            configUI.SetPropertyControlValue(PropertyNames.MaxGrn, ControlInfoPropertyNames.SliderColors, new ColorBgra[] { ColorBgra.FromBgr(100, 255, 100), ColorBgra.FromBgr(100, 255, 100) });
            configUI.SetPropertyControlValue(PropertyNames.MinBlu, ControlInfoPropertyNames.SliderColors, new ColorBgra[] { ColorBgra.FromBgr(255, 100, 100), ColorBgra.FromBgr(255, 100, 100) });
            configUI.SetPropertyControlValue(PropertyNames.MaxBlu, ControlInfoPropertyNames.SliderColors, new ColorBgra[] { ColorBgra.FromBgr(255, 100, 100), ColorBgra.FromBgr(255, 100, 100) });
           
            // Branches on CICC rather than on CurrentUICulture.Name, so labels and description can
            // follow different cultures.
            if (CICC == "French")
            {
                configUI.SetPropertyControlValue(PropertyNames.MinRed, ControlInfoPropertyNames.DisplayName, "Rouge mini / maxi");
                configUI.SetPropertyControlValue(PropertyNames.MinGrn, ControlInfoPropertyNames.DisplayName, "Vert mini / maxi");
                configUI.SetPropertyControlValue(PropertyNames.MinBlu, ControlInfoPropertyNames.DisplayName, "Bleu mini / maxi");
                configUI.SetPropertyControlValue(PropertyNames.CLink, ControlInfoPropertyNames.Description, "Lier les couleurs");
                configUI.SetPropertyControlValue(PropertyNames.Wspectre, ControlInfoPropertyNames.Description, "Spectre large");
                configUI.SetPropertyControlValue(PropertyNames.Centered, ControlInfoPropertyNames.Description, "Centré");

                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.DisplayName, "Mode transparence");
                // Per-option captions need the control object itself, because
                // SetPropertyControlValue only sets the control's own name.
                PropertyControlInfo hackProp = configUI.FindControlForPropertyName(PropertyNames.Alpha);
                hackProp.SetValueDisplayName(AlphaOptions.AlphaOptionsNone, "Selon niveau");
                hackProp.SetValueDisplayName(AlphaOptions.AlphaOptionsDark1, "Sombre 1");
                hackProp.SetValueDisplayName(AlphaOptions.AlphaOptionsDark2, "Sombre 2");
                hackProp.SetValueDisplayName(AlphaOptions.AlphaOptionsLight1, "Clair 1");
                hackProp.SetValueDisplayName(AlphaOptions.AlphaOptionsLight2, "Clair 2");

                configUI.SetPropertyControlValue(PropertyNames.AlphaLvl, ControlInfoPropertyNames.DisplayName, "Niveau transparence");
                configUI.SetPropertyControlValue(PropertyNames.Steps, ControlInfoPropertyNames.DisplayName, "Pas");
            }
            else if (CICC == "Russian")
            {
                configUI.SetPropertyControlValue(PropertyNames.MinRed, ControlInfoPropertyNames.DisplayName, "Красный мин. / макс.");
                configUI.SetPropertyControlValue(PropertyNames.MinGrn, ControlInfoPropertyNames.DisplayName, "Зеленый мин. / макс.");
                configUI.SetPropertyControlValue(PropertyNames.MinBlu, ControlInfoPropertyNames.DisplayName, "Синий мин. / макс.");
                configUI.SetPropertyControlValue(PropertyNames.CLink, ControlInfoPropertyNames.Description, "Связанные каналы");
                configUI.SetPropertyControlValue(PropertyNames.Wspectre, ControlInfoPropertyNames.Description, "Ширина спектра");
                configUI.SetPropertyControlValue(PropertyNames.Centered, ControlInfoPropertyNames.Description, "По центру");

                configUI.SetPropertyControlValue(PropertyNames.AlphaLvl, ControlInfoPropertyNames.DisplayName, "Уровень прозрачности");
                configUI.SetPropertyControlValue(PropertyNames.Steps, ControlInfoPropertyNames.DisplayName, "Множитель");

                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.DisplayName, "Режим прозрачности");
                PropertyControlInfo hackProp = configUI.FindControlForPropertyName(PropertyNames.Alpha);
                hackProp.SetValueDisplayName(AlphaOptions.AlphaOptionsNone, "Уровень прозрачности");
                hackProp.SetValueDisplayName(AlphaOptions.AlphaOptionsDark1, "Темный 1");
                hackProp.SetValueDisplayName(AlphaOptions.AlphaOptionsDark2, "Темный 2");
                hackProp.SetValueDisplayName(AlphaOptions.AlphaOptionsLight1, "Светлый 1");
                hackProp.SetValueDisplayName(AlphaOptions.AlphaOptionsLight2, "Светлый 2");
            }            
            else // English
            {
                configUI.SetPropertyControlValue(PropertyNames.MinRed, ControlInfoPropertyNames.DisplayName, "Red mini / maxi");
                configUI.SetPropertyControlValue(PropertyNames.MinGrn, ControlInfoPropertyNames.DisplayName, "Green mini / maxi");
                configUI.SetPropertyControlValue(PropertyNames.MinBlu, ControlInfoPropertyNames.DisplayName, "Blue mini / maxi");
                configUI.SetPropertyControlValue(PropertyNames.CLink, ControlInfoPropertyNames.Description, "Link the channels");
                configUI.SetPropertyControlValue(PropertyNames.Wspectre, ControlInfoPropertyNames.Description, "Width spectre");
                configUI.SetPropertyControlValue(PropertyNames.Centered, ControlInfoPropertyNames.Description, "Centered");
                
                configUI.SetPropertyControlValue(PropertyNames.AlphaLvl, ControlInfoPropertyNames.DisplayName, "Transparency level");
                configUI.SetPropertyControlValue(PropertyNames.Steps, ControlInfoPropertyNames.DisplayName, "Steps");

                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.DisplayName, "Transparency mode");
                PropertyControlInfo hackProp = configUI.FindControlForPropertyName(PropertyNames.Alpha);
                hackProp.SetValueDisplayName(AlphaOptions.AlphaOptionsNone, "Using level slider");
                hackProp.SetValueDisplayName(AlphaOptions.AlphaOptionsDark1, "Darken 1");
                hackProp.SetValueDisplayName(AlphaOptions.AlphaOptionsDark2, "Darken 2");
                hackProp.SetValueDisplayName(AlphaOptions.AlphaOptionsLight1, "Lighten 1");
                hackProp.SetValueDisplayName(AlphaOptions.AlphaOptionsLight2, "Lighten 2");
            }
            return configUI;
        }

        /// <summary>
        /// The render settings are written only in OnSetRenderInfo and read by Render for every
        /// rectangle.
        /// </summary>
        private int MinRed;
        private int MaxRed;
        private int MinGrn;
        private int MaxGrn;
        private int MinBlu;
        private int MaxBlu;
        private bool CLink;
        private bool Wspectre;
        private bool Centered;
        /// <summary>
        /// Holds the AlphaOptions ordinal (0..4) that Render branches on.
        /// </summary>
        private Byte Alpha;
        private int AlphaLvl;
        private int Steps;

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken,
            RenderArgs dstArgs, RenderArgs srcArgs)
        {
            MinRed = newToken.GetProperty<Int32Property>(PropertyNames.MinRed).Value;
            MaxRed = newToken.GetProperty<Int32Property>(PropertyNames.MaxRed).Value;
            MinGrn = newToken.GetProperty<Int32Property>(PropertyNames.MinGrn).Value;
            MaxGrn = newToken.GetProperty<Int32Property>(PropertyNames.MaxGrn).Value;
            MinBlu = newToken.GetProperty<Int32Property>(PropertyNames.MinBlu).Value;
            MaxBlu = newToken.GetProperty<Int32Property>(PropertyNames.MaxBlu).Value;
            CLink = newToken.GetProperty<BooleanProperty>(PropertyNames.CLink).Value;
            // When the channels are linked, green and blue copy red's bounds, so all three
            // channels share one range and period.
            if (CLink)
            {
                MinGrn = MinRed;
                MinBlu = MinRed;
                MaxGrn = MaxRed;
                MaxBlu = MaxRed;
            }
            Wspectre = newToken.GetProperty<BooleanProperty>(PropertyNames.Wspectre).Value;
            Centered = newToken.GetProperty<BooleanProperty>(PropertyNames.Centered).Value;
            // The choice value is a boxed AlphaOptions. Unboxing it to its underlying int and
            // narrowing to byte keeps the ordinal 0..4.
            Alpha = (byte)(int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.Alpha).Value;
            AlphaLvl = newToken.GetProperty<Int32Property>(PropertyNames.AlphaLvl).Value;
            Steps = newToken.GetProperty<Int32Property>(PropertyNames.Steps).Value;

            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            // Show the help content as plain text.
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;

            // Builds a " Vmajor.minor.build.revision" prefix from the assembly version for the
            // help text.
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            string ver = " V" + version.Major + "." + version.Minor + "." + version.Build + "." + version.Revision + "\n\n";
            string desc = ver + StaticDescription + "\n";           

            // Change the window title.
            props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + desc + "\n" + StaticCopyright;

            base.OnCustomizeConfigUIWindowProperties(props);
        }

        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            // Nothing to do for an empty batch. The loop below would also skip it.
            if (length == 0) return;

            for (int i = startIndex; i < startIndex + length; i++)
            {
                // Each rectangle is rendered independently, and Render recomputes its ranges on
                // every call.
                Render(DstArgs.Surface, SrcArgs.Surface, rois[i]);
            }
        }

        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            int tMinRed, tMaxRed, tMinGrn, tMaxGrn, tMinBlu, tMaxBlu;
            double stepspectreRed, stepspectreGreen, stepspectreBlue, fStep;

            // Puts each pair in order. For example, MinRed 150 and MaxRed 100 give tMinRed 100 and
            // tMaxRed 150.
            tMinRed = MinRed;
            if (MaxRed < tMinRed)
                tMinRed = MaxRed;
            tMinGrn = MinGrn;
            if (MaxGrn < tMinGrn)
                tMinGrn = MaxGrn;
            tMinBlu = MinBlu;
            if (MaxBlu < tMinBlu)
                tMinBlu = MaxBlu;
            tMaxRed = MaxRed;
            if (MinRed > tMaxRed)
                tMaxRed = MinRed;
            tMaxGrn = MaxGrn;
            if (MinGrn > tMaxGrn)
                tMaxGrn = MinGrn;
            tMaxBlu = MaxBlu;
            if (MinBlu > tMaxBlu)
                tMaxBlu = MinBlu;

            stepspectreRed = 1;
            stepspectreGreen = 1;
            stepspectreBlue = 1;
            fStep = Steps;

            // Wide spectrum keeps each range's width but moves it to start at 0. Continuing the
            // example, 100..150 becomes 0..50, and stepspectre later stretches it over the full
            // channel.
            if (Wspectre)
            {
                tMaxRed = tMaxRed - tMinRed;
                tMaxGrn = tMaxGrn - tMinGrn;
                tMaxBlu = tMaxBlu - tMinBlu;

                tMinRed = 0;
                tMinGrn = 0;
                tMinBlu = 0;
            }
            // The width is the modulo period for the channel. A zero width is raised to 1, because
            // a double modulo by 0 gives NaN. Since the section values are whole numbers, a period
            // of 1 always leaves that channel at its minimum.
            int vTempValueRed = tMaxRed - tMinRed;
            if (vTempValueRed == 0) vTempValueRed = 1;

            int vTempValueGreen = tMaxGrn - tMinGrn;
            if (vTempValueGreen == 0) vTempValueGreen = 1;

            int vTempValueBlue = tMaxBlu - tMinBlu;
            if (vTempValueBlue == 0) vTempValueBlue = 1;

            // Scales a wrapped value from 0..width-1 up to roughly 0..255. With width 50 the
            // factor is 5.12, so 49 maps to 250.88 and truncates to 250. The top value is always
            // 256*(width-1)/width, which is below 256.
            if (Wspectre)
            {
                stepspectreRed = 256.0 / vTempValueRed;
                stepspectreGreen = 256.0 / vTempValueGreen;
                stepspectreBlue = 256.0 / vTempValueBlue;
            }

            double tsectionH, tsectionOmegaX, tsectionOmegaY;

            // The origin is the centre of the selection's bounding box when Centered is set,
            // otherwise (0, 0). For an 800-wide selection starting at 0, the centre x is (800 - 1)
            // / 2 = 399.5.
            Rectangle selection = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            tsectionOmegaX = (Centered ? (selection.Right - selection.Left - 1d) / 2d + selection.Left : 0.0d);
            tsectionOmegaY = (Centered ? (selection.Bottom - selection.Top - 1d) / 2d + selection.Top : 0.0d);

            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                // Cancellation is checked once per row, so a cancel takes effect at the next row
                // of the current rectangle.
                if (IsCancelRequested) return;
                // The vertical distance to the origin is rounded down to a multiple of Steps. With
                // Steps 10 and distance 37, tsectionH is 30, so pixel rows form bands of equal
                // colour.
                tsectionH = fStep * Math.Floor(Math.Abs(y - tsectionOmegaY) / fStep);
                
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    // Same rounding horizontally. With a centred origin such as 399.5, x 399 and x
                    // 400 both have distance 0.5 and fall in the same band.
                    double tsectionW = fStep * Math.Floor(Math.Abs(x - tsectionOmegaX) / fStep);
                    ColorBgra pixel = src[x, y];
                    
                    // Red varies only with x, green only with y, and blue with their sum. For
                    // example, with range 0..100 and no wide spectrum, tsectionW 120 and tsectionH
                    // 30 give red 20, green 30 and blue 50.
                    int vBlue = (int)(tMinBlu + stepspectreBlue * (Math.Abs((tsectionW + tsectionH) % vTempValueBlue)));
                    int vGreen = (int)(tMinGrn + stepspectreGreen * (Math.Abs(tsectionH % vTempValueGreen)));
                    int vRed = (int)(tMinRed + stepspectreRed * (Math.Abs(tsectionW % vTempValueRed)));
                    int vAlpha = AlphaLvl;
                   
                    // Mode 0 uses the AlphaLvl slider. Modes 1 and 2 make darker colours more
                    // opaque, and modes 3 and 4 make lighter colours more opaque.
                    if (Alpha > 0)
                    {
                        if (Alpha == 1 || Alpha == 2)
                        {
                            // Inverse mean brightness. A channel sum of 300 gives (768 - 300) / 3
                            // = 156. A sum of 0 gives 256, which the cap brings to 255. Mode 2
                            // also clears any alpha under 128.
                            vAlpha = Math.Min(255, (768 - vBlue - vGreen - vRed) / 3);
                            if (Alpha == 2 && vAlpha < 128)
                                vAlpha = 0;
                        }
                        else if (Alpha > 2)
                        {
                            // Mean brightness, so a sum of 300 gives 100. Mode 4 also clears any
                            // result under 128.
                            vAlpha = (vBlue + vGreen + vRed) / 3;
                            if (Alpha == 4 && vAlpha < 128)
                                vAlpha = 0;
                        }
                    }

                    // All three channel values stay within 0..255: without wide spectrum they
                    // never exceed tMax - 1, and with it they stay below 256. The byte casts
                    // therefore don't wrap.
                    pixel.R = (byte)(vRed);
                    pixel.G = (byte)(vGreen);
                    pixel.B = (byte)(vBlue);
                    pixel.A = (byte)vAlpha;

                    // The destination pixel is always a new colour built from position, even
                    // though it starts as a copy of the source pixel.
                    dst[x, y] = pixel;
                }
            }
        }
    }
}
