/*
 * Implements a Paint.NET color effect that shifts the RGB channels of pixels whose brightness
 * falls at or below a dark limit or whose distance from white is within the limit.
 * PluginSupportInfo gives the host author, version and title data read from assembly attributes.
 * The plugin class builds nine properties and their UI rules, copies the chosen values into fields
 * in OnSetRenderInfo, and then OnRender hands each region of interest to Render. Render reads the
 * source surface, adds the Dark or Light offset per pixel, clamps to 0..255 and writes the
 * destination. Dialog labels switch between French, Russian and English.
 */
using System;
using System.Collections.Generic;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System.Drawing;
using System.Globalization;
using System.Reflection;

namespace ChangeExtremeColorsEffect
{
    #region Dialog Info
    /// <summary>
    /// Supplies the text and version shown in the host's plugin information dialog, taken from the
    /// plugin assembly's metadata.
    /// </summary>
    public class PluginSupportInfo : IPluginSupportInfo
    {
        public string Author
        {
            get
            {
                return ((AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            }
        }

        public string Copyright
        {
	        get 
	        {
                // Read from the assembly's description attribute, so that attribute must be
                // present.
                return ((AssemblyDescriptionAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false)[0]).Description;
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
                // Follows the assembly version, so no separate version constant needs updating.
                return GetType().Assembly.GetName().Version;
            }
        }

        public Uri WebsiteUri
        {
            get
            {
                return new Uri("http://forums.getpaint.net/index.php?showtopic=112347");
            }
        }
    }
    #endregion

    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Change Extreme Colors")]
    public class ChangeExtremeColorsEffectPlugin : PropertyBasedEffect
    {
        #region Values
        /// <summary>
        /// Per-channel limits in 0..255, copied from the token in OnSetRenderInfo and read by
        /// Render for every pixel.
        /// </summary>
        private int Red;
        private int Green;
        private int Blue;
        /// <summary>
        /// When true, Render uses one brightness value per pixel and the Red limit instead of
        /// testing each channel separately.
        /// </summary>
        private bool Link;
        private bool DarkAdj;
        /// <summary>
        /// Signed offset (-255..255) added to a channel judged dark; a negative value darkens, a
        /// positive one lightens.
        /// </summary>
        private int Dark;
        private bool LightAdj;
        private int Light;
        /// <summary>
        /// Chooses how the linked brightness is measured: true takes the largest channel, false the
        /// integer mean of the three.
        /// </summary>
        private bool Average;

        public static string StaticName
        {
            get
            {
                // Chooses the menu name from CICC; only an exact match to "French" or "Russian"
                // changes it, and any other culture gets English.
                if (CICC == "French")
                {
                    return "Changer les couleurs extrêmes";
                }
                else if (CICC == "Russian")
                { 
                    return "Замена крайних цветов";
                }
                return "Change Extreme Colors";
            }
        }

        public static string StaticDescription
        {
            get
            {
                {
                    // Unlike the other texts, this switch tests the culture's short name, so only
                    // the names "fr" and "ru" choose a translation.
                    switch (CultureInfo.CurrentUICulture.Name)
                    {
                        case "fr":
                            return "Changer les couleurs extrêmes";
                        case "ru":
                            return "Замена крайних цветов.";
                        default:
                            return "Change Extreme Colors.";
                    }
                }
            }
        }

        public static string StaticCopyright
        {
            get 
	        {
                if (CICC == "French")
                {
                    return "Copyright ©2018 par Sample Author\nTous droits réservés.";
                }
                else if (CICC == "Russian")
                {
                    return "Copyright ©Sample Author, 2018\nВсе права защищены.";
                }
                return "Copyright ©2018 by Sample Author\nAll rights reserved.";
	        }
        }

        public static Image StaticIcon
        {
            get
            {
                // Loads the embedded resource "ChangeExtremeColors.png" scoped to this type's
                // namespace; each call builds a new Bitmap.
                return new Bitmap(typeof(ChangeExtremeColorsEffectPlugin), "ChangeExtremeColors.png");
            }
        }

        public static string SubmenuName
        {
            get
            {
                return "Color";
            }
        }

        /// <summary>
        /// The member names serve as property keys, so the rule strings "Dark", "DarkAdj", "Light"
        /// and "LightAdj" must match them.
        /// </summary>
        public enum PropertyNames
        {
            Red,
            Green,
            Blue,
            Link,
            DarkAdj,
            Dark,
            LightAdj,
            Light,
            Average
        }

        /// <summary>
        /// Read once when the type is initialized, so a UI culture change later in the session does
        /// not change the texts.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

        /// <summary>
        /// Name and icon come from the static getters, so the menu language is fixed by CICC at
        /// construction.
        /// </summary>
        public ChangeExtremeColorsEffectPlugin()
            : base(StaticName, StaticIcon, SubmenuName, EffectFlags.Configurable)
        {
        }

        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();

            // All three limits default to 128, mid-range, so the default threshold covers half of
            // the 0..255 range for each channel.
            props.Add(new Int32Property(PropertyNames.Red, 128, 0, 255));
            props.Add(new Int32Property(PropertyNames.Green, 128, 0, 255));
            props.Add(new Int32Property(PropertyNames.Blue, 128, 0, 255));
            props.Add(new BooleanProperty(PropertyNames.Link, true));
            props.Add(new BooleanProperty(PropertyNames.DarkAdj, true));
            // Offsets range from -255 to 255, enough to push any channel to either end before the
            // clamp in Render.
            props.Add(new Int32Property(PropertyNames.Dark, 0, -255, 255));
            props.Add(new BooleanProperty(PropertyNames.LightAdj, true));
            props.Add(new Int32Property(PropertyNames.Light, 0, -255, 255));
            props.Add(new BooleanProperty(PropertyNames.Average, false));

            List<PropertyCollectionRule> rules = new List<PropertyCollectionRule>();
            // Dark is editable only while DarkAdj is checked; the last argument inverts the
            // binding so a false checkbox locks the slider.
            rules.Add(new ReadOnlyBoundToBooleanRule("Dark", "DarkAdj", true));
            rules.Add(new ReadOnlyBoundToBooleanRule("Light", "LightAdj", true));
            // While Link is set, moving any of Red, Green or Blue moves the other two, which keeps
            // the three limits equal in that mode.
            rules.Add(new LinkValuesBasedOnBooleanRule<int, Int32Property>(new object[] { PropertyNames.Red, PropertyNames.Green, PropertyNames.Blue }, PropertyNames.Link, false));
            // Average matters only in the linked branch of Render, so it is locked whenever Link
            // is off.
            rules.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.Average, PropertyNames.Link, true));
            return new PropertyCollection(props,rules);
        }

        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            // Starts from the default controls for the properties above and then overrides labels
            // and slider colors.
            ControlInfo _Info = PropertyBasedEffect.CreateDefaultConfigUI(props);
            _Info.SetPropertyControlValue(PropertyNames.Red, ControlInfoPropertyNames.DefaultThumbnailBarColors, new ColorBgra[] { ColorBgra.White, ColorBgra.Red });
            _Info.SetPropertyControlValue(PropertyNames.Green, ControlInfoPropertyNames.DefaultThumbnailBarColors, new ColorBgra[] { ColorBgra.White, ColorBgra.Green });
            _Info.SetPropertyControlValue(PropertyNames.Blue, ControlInfoPropertyNames.DefaultThumbnailBarColors, new ColorBgra[] { ColorBgra.White, ColorBgra.Blue });
            // Checkbox captions are blanked here; the visible text for these boxes is set as
            // Description in the language branches below.
            _Info.SetPropertyControlValue(PropertyNames.Link, ControlInfoPropertyNames.DisplayName, String.Empty);
            _Info.SetPropertyControlValue(PropertyNames.DarkAdj, ControlInfoPropertyNames.DisplayName, String.Empty);
            _Info.SetPropertyControlValue(PropertyNames.Dark, ControlInfoPropertyNames.DisplayName, "");
            // The Dark and Light sliders get a black-to-white bar since their values shift
            // brightness rather than one channel.
            _Info.SetPropertyControlValue(PropertyNames.Dark, ControlInfoPropertyNames.DefaultThumbnailBarColors, new ColorBgra[] { ColorBgra.Black, ColorBgra.White });
            _Info.SetPropertyControlValue(PropertyNames.LightAdj, ControlInfoPropertyNames.DisplayName, String.Empty);
            _Info.SetPropertyControlValue(PropertyNames.Light, ControlInfoPropertyNames.DisplayName, "");
            _Info.SetPropertyControlValue(PropertyNames.Light, ControlInfoPropertyNames.DefaultThumbnailBarColors, new ColorBgra[] { ColorBgra.Black, ColorBgra.White });
            _Info.SetPropertyControlValue(PropertyNames.Average, ControlInfoPropertyNames.DisplayName, String.Empty);

            // Same exact-name test as StaticName; the English branch also catches every culture
            // other than those two.
            if (CICC == "French")
            {
                _Info.SetPropertyControlValue(PropertyNames.Red, ControlInfoPropertyNames.DisplayName, "Limite Rouge");
                _Info.SetPropertyControlValue(PropertyNames.Green, ControlInfoPropertyNames.DisplayName, "Limite Verte");
                _Info.SetPropertyControlValue(PropertyNames.Blue, ControlInfoPropertyNames.DisplayName, "Limite Bleue");
                _Info.SetPropertyControlValue(PropertyNames.Link, ControlInfoPropertyNames.Description, "Lier les canaux");
                _Info.SetPropertyControlValue(PropertyNames.DarkAdj, ControlInfoPropertyNames.Description, "Ajustement couleurs sombres");
                _Info.SetPropertyControlValue(PropertyNames.LightAdj, ControlInfoPropertyNames.Description, "Ajustement couleurs claires");
                _Info.SetPropertyControlValue(PropertyNames.Average, ControlInfoPropertyNames.Description, "Moyenne/Maximum des canaux");
            }
            else if (CICC == "Russian")
            {
                _Info.SetPropertyControlValue(PropertyNames.Red, ControlInfoPropertyNames.DisplayName, "Предел красного");
                _Info.SetPropertyControlValue(PropertyNames.Green, ControlInfoPropertyNames.DisplayName, "Предел зеленого");
                _Info.SetPropertyControlValue(PropertyNames.Blue, ControlInfoPropertyNames.DisplayName, "Предел синего");
                _Info.SetPropertyControlValue(PropertyNames.Link, ControlInfoPropertyNames.Description, "Связанные каналы");
                _Info.SetPropertyControlValue(PropertyNames.DarkAdj, ControlInfoPropertyNames.Description, "Коррекция темных цветов");
                _Info.SetPropertyControlValue(PropertyNames.LightAdj, ControlInfoPropertyNames.Description, "Коррекция светлых цветов");
                _Info.SetPropertyControlValue(PropertyNames.Average, ControlInfoPropertyNames.Description, "Среднее/Масксимальное значение каналов");
            }
            else
            {
                _Info.SetPropertyControlValue(PropertyNames.Red, ControlInfoPropertyNames.DisplayName, "Limit for Red");
                _Info.SetPropertyControlValue(PropertyNames.Green, ControlInfoPropertyNames.DisplayName, "Limit for Green");
                _Info.SetPropertyControlValue(PropertyNames.Blue, ControlInfoPropertyNames.DisplayName, "Limit for Blue");
                _Info.SetPropertyControlValue(PropertyNames.Link, ControlInfoPropertyNames.Description, "Linked channels");
                _Info.SetPropertyControlValue(PropertyNames.DarkAdj, ControlInfoPropertyNames.Description, "Adjustment Dark Colors");
                _Info.SetPropertyControlValue(PropertyNames.LightAdj, ControlInfoPropertyNames.Description, "Adjustment Light Colors");
                _Info.SetPropertyControlValue(PropertyNames.Average, ControlInfoPropertyNames.Description, "Average/Maximum of channels");
            }

            return _Info;
        }

        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            // Add help button to effect UI
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticDescription + "\n\n" + StaticCopyright;
            base.OnCustomizeConfigUIWindowProperties(props);
        }

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            // Copies every property into fields once per settings change so Render can read plain
            // fields instead of the token per pixel.
            Red = newToken.GetProperty<Int32Property>(PropertyNames.Red).Value;
            Green = newToken.GetProperty<Int32Property>(PropertyNames.Green).Value;
            Blue = newToken.GetProperty<Int32Property>(PropertyNames.Blue).Value;
            Link = newToken.GetProperty<BooleanProperty>(PropertyNames.Link).Value;
            DarkAdj = newToken.GetProperty<BooleanProperty>(PropertyNames.DarkAdj).Value;
            Dark = newToken.GetProperty<Int32Property>(PropertyNames.Dark).Value;
            LightAdj = newToken.GetProperty<BooleanProperty>(PropertyNames.LightAdj).Value;
            Light = newToken.GetProperty<Int32Property>(PropertyNames.Light).Value;
            Average = newToken.GetProperty<BooleanProperty>(PropertyNames.Average).Value;

            // Calling the base last lets it keep the token and surfaces only after the fields are
            // ready for the render calls that follow.
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            // When length = 0, there's no work for us to do.
            if (length == 0) return;

            // Iterate over each ROI in the rectangle array, starting at startIndex, ending at (startIndex + length).
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                // Each rectangle in the slice startIndex..startIndex+length-1 is rendered
                // independently from source to destination.
                Render(DstArgs.Surface, SrcArgs.Surface, rois[i]);
            }
        }
        #endregion

        #region Effect Code
        /// <summary>
        /// Writes every pixel of rect from src to dst; only R, G and B are changed, so alpha passes
        /// through from the source.
        /// </summary>
        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            // Loop locals reused for each pixel; r, g and b are ints so offsets can leave 0..255
            // before the clamp.
            ColorBgra pixel;
            int r, g, b;
            int tmpR, tmpG, tmpB;
            int avgTmp, rgbTmp;

            //Same value for all channels
            if (Link)
            {
                // Checks for cancellation once per row, so stopping waits at most for the current
                // row to finish.
                for (int y = rect.Top; y < rect.Bottom; y++)
                {
                    if (IsCancelRequested)
                    {
                        return;
                    }

                    // Loop through all X values for our current Y
                    for (int x = rect.Left; x < rect.Right; x++)
                    {
                        // Get our currently processed pixel from the src surface
                        pixel = src[x, y];
                        // The offset must be reset per pixel; otherwise offsets from earlier
                        // pixels would accumulate.
                        avgTmp = 0;
                        r = pixel.R;
                        g = pixel.G;
                        b = pixel.B;

                        // Example: pixel (100,50,30) gives 100 when Average is set and
                        // (100+30+50)/3 = 60 when it is not.
                        if (Average)
                        {
                            rgbTmp = r;
                            if (rgbTmp < g) rgbTmp = g;
                            if (rgbTmp < b) rgbTmp = b;
                        }
                        else
                        {
                            rgbTmp = (r + b + g) / 3;
                        }

                        // With Red = 128 and brightness 60, 60 <= 128 so Dark is added; with Dark
                        // = -20, (100,50,30) becomes (80,30,10).
                        if (DarkAdj && rgbTmp <= Red)
                        {
                            avgTmp += Dark;
                        }

                        // The light test measures distance from white against the same Red limit;
                        // brightness 200 gives 55 <= 128, so Light is added. A pixel can pass both
                        // tests when the limit is 128 or more, and then both offsets add up.
                        if (LightAdj && 255 - rgbTmp <= Red)
                        {
                            avgTmp += Light;
                        }

                        // The same offset goes to all three channels, so hue balance holds until a
                        // channel hits the clamp.
                        r += avgTmp;
                        g += avgTmp;
                        b += avgTmp;

                        // Clamping before the byte casts keeps out wraparound: 250 + 20 would
                        // otherwise cast to 14 rather than 255.
                        if (r < 0)
                            r = 0;
                        else if (r > 255)
                            r = 255;

                        if (g < 0)
                            g = 0;
                        else if (g > 255)
                                g = 255;

                        if (b < 0)
                            b = 0;
                        else if (b > 255)
                            b = 255;

                        pixel.R = (byte)r;
                        pixel.G = (byte)g;
                        pixel.B = (byte)b;

                        // Set this pixel on the destination surface
                        dst[x, y] = pixel;
                    }
                }
            }
            //"Non" linked channels 
            else
            {
                // Per-channel branch: each channel is tested against its own limit and receives
                // its own total offset.
                for (int y = rect.Top; y < rect.Bottom; y++)
                {
                    if (IsCancelRequested) return;

                    // Loop through all X values for our current Y
                    for (int x = rect.Left; x < rect.Right; x++)
                    {
                        // Get our currently processed pixel from the src surface
                        pixel = src[x, y];
                        // Separate accumulators let one pixel's channels land in different cases,
                        // such as red dark while blue is light.
                        tmpR = 0;
                        tmpB = 0;
                        tmpG = 0;
                        r = pixel.R;
                        g = pixel.G;
                        b = pixel.B;

                        if (DarkAdj)
                        {
                            // Example: Red = 128, Dark = 30, pixel red 90: 90 <= 128 so red
                            // becomes 120; a red of 200 is left unchanged by this test.
                            if (r <= Red) tmpR += Dark;
                            if (g <= Green) tmpG += Dark;
                            if (b <= Blue) tmpB += Dark;
                        }
                        if (LightAdj)
                        {
                            // Distance from white here is 256 minus the channel; for r = 200 and
                            // Red = 128, 56 <= 128 so Light is added to red.
                            if (256 - r <= Red) tmpR += Light;
                            if (256 - g <= Green) tmpG += Light;
                            if (256 - b <= Blue) tmpB += Light;
                        }

                        // Both offsets have been summed before this point, so a channel passing
                        // both tests gets Dark + Light.
                        r += tmpR;
                        g += tmpG;
                        b += tmpB;

                        // Same clamp as the linked branch; with offsets up to ±255 each, sums run
                        // from -255 to 765 before it.
                        if (r < 0)
                            r = 0;
                        else if (r > 255)
                            r = 255;

                        if (g < 0)
                            g = 0;
                        else if (g > 255)
                            g = 255;

                        if (b < 0)
                            b = 0;
                        else if (b > 255)
                            b = 255;

                        // Only color channels are written back to the pixel copy; its alpha byte
                        // stays as read from src.
                        pixel.R = (byte)r;
                        pixel.G = (byte)g;
                        pixel.B = (byte)b;

                        // Set this pixel on the destination surface
                        dst[x, y] = pixel;
                    }
                }
            }
        }
        #endregion
    }
}
