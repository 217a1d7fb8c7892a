/*
 * A Paint.NET effect that replaces each pixel with one of three fixed tints (orange, green,
 * purple) or the primary color. The color is either drawn at random in weighted proportions or,
 * with Mask on, taken from the source pixel's strongest channel. The host first builds the
 * property collection and dialog. It then calls OnSetRenderInfo, which copies the token values
 * into private fields, and then calls OnRender for batches of rectangles, each drawn by Render
 * with a per-thread Random. An optional Merge step and a final Mix blend tie the result back to
 * the source image, while PluginSupportInfo supplies metadata from assembly attributes and the UI
 * culture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

namespace AutoChromeNoise
{
    public class PluginSupportInfo : IPluginSupportInfo
    {
        public string Author => "Sam Painter";
        /// <summary>
        /// Takes element 0 of the returned array, so the assembly must carry an
        /// AssemblyCopyrightAttribute or the indexing throws; DisplayName below follows the same
        /// rule for AssemblyProductAttribute.
        /// </summary>
        public string Copyright => ((AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
        public string DisplayName => ((AssemblyProductAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
        public Version Version => GetType().Assembly.GetName().Version;
        public Uri WebsiteUri => new Uri("http://forums.getpaint.net/index.php?showtopic=19398");

        // Plugin Updater Keywords and Description
        public string plugin_browser_Keywords
        {
            get
            {
                // The name is compared exactly, so only the neutral codes "fr" and "ru" select
                // translated text; any other culture, including a region-specific one such as
                // "fr-FR", gets the English default.
                switch (System.Globalization.CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "auto|chromatique|bruit|ancien|vieux|film|photo";

                    case "ru":
                        return "ru|Автохромный|шум|auto|chrome|noise|older|old|movie|photo";

                    default:
                        return "auto|chrome|noise|older|old|movie|photo";

                }
            }
        }

        public string plugin_browser_Description
        {
            get
            {
                switch (System.Globalization.CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "Ajoute du bruit chromatique (comme dans les anciens films).";

                    case "ru":
                        return "Автохромный шум.";

                    default:
                        return "Add autochrome pixel noise (old movie like).";

                }
            }
        }
    }

    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Auto Chrome Noise")]
    public class AutoChromeNoisePlugin : PropertyBasedEffect
    {
        /// <summary>
        /// Read once, when the class is first used, so StaticName, StaticCopyright and the dialog
        /// labels keep that culture even if the UI culture changes later. Only a culture whose
        /// EnglishName is exactly "French" or "Russian" matches the comparisons below.
        /// </summary>
        public static string CICC = System.Globalization.CultureInfo.CurrentUICulture.EnglishName;

        public static string StaticName
        {
            get
            {
                if (CICC == "French")
                {
                    return "Bruit chromatique automatique";
                }
                else if (CICC == "Russian")
                {
                    return "Автохромный шум";
                }
                else
                {
                    return "Auto Chrome Noise";
                }
            }
        }


        /// <summary>
        /// Unlike StaticName, this switches on the culture code read at each call rather than on
        /// CICC.
        /// </summary>
        public static string StaticDescription
        {
            get
            {
                switch (System.Globalization.CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "Ajoute du bruit chromatique (comme dans les anciens films).";

                    case "ru":
                        return "Автохромный шум.";

                    default:
                        return "Add autochrome pixel noise (old movie like).";
                }
            }
        }

        public static string StaticCopyright
        {
            get
            {
                if (CICC == "French")
                {
                    return "Copyright ©2017 par Sam Painter\nTous droits réservés.";
                }
                else if (CICC == "Russian")
                {
                    return "Copyright ©Sam Painter, 2017\nВсе права защищены.";
                }
                else
                {
                    return "Copyright ©2017 by Sam Painter\nAll rights reserved.";
                }
            }
        }

        /// <summary>
        /// Builds a new Bitmap on every read from the embedded resource "AutoChromeNoise.png",
        /// looked up in this type's assembly and namespace.
        /// </summary>
        public static Image StaticIcon
        {
            get
            {
                return new Bitmap(typeof(AutoChromeNoisePlugin), "AutoChromeNoise.png");
            }
        }

        public static string SubmenuName
        {
            get
            {
                return SubmenuNames.Noise;   // Standard PDN Submenus.
            }

        }

        /// <summary>
        /// Configurable makes the host show the dialog built by OnCreateConfigUI before rendering.
        /// </summary>
        public AutoChromeNoisePlugin()
            : base(StaticName, StaticIcon, SubmenuName, EffectFlags.Configurable)
        {
        }


        #region Enum PropertyNames
        /// <summary>
        /// These keys link the property collection, the dialog labels and OnSetRenderInfo, so a
        /// renamed entry must change in all three places.
        /// </summary>
        public enum PropertyNames
        {
            Orange,
            Green,
            Purple,
            Backcol,
            Colvar,
            Merge,
            Mask,
            Duration,
            Mix

        }

        #endregion


        public int randgen;



        /// <summary>
        /// A field initializer on a ThreadStatic field runs only on the thread that initializes the
        /// class, so on every other thread this starts null. Render checks for null and gives each
        /// render thread its own Random, so no instance is shared between threads.
        /// </summary>
        [ThreadStatic]
        private static Random threadRand = new Random();


        #region Private Variables

        /// <summary>
        /// Set by OnSetRenderInfo and read by every Render call. Orange, Green, Purple and Backcol
        /// are relative weights, so they need not add to 100.
        /// </summary>
        private int Orange;
        private int Green;
        private int Purple;
        private int Backcol;
        private int Colvar;
        private bool Merge;
        private bool Mask;
        private int Duration;
        private int Mix;

        #endregion


        /// <summary>
        /// Declares the nine settings with their defaults and ranges, plus the rules that tie some
        /// sliders to the Mask checkbox.
        /// </summary>
        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();


            // The defaults 24+39+34+3 add to 100, so with default values the four weights read as
            // percentages.
            props.Add(new Int32Property(PropertyNames.Orange, 24, 0, 100));
            props.Add(new Int32Property(PropertyNames.Green, 39, 0, 100));
            props.Add(new Int32Property(PropertyNames.Purple, 34, 0, 100));
            props.Add(new Int32Property(PropertyNames.Backcol, 3, 0, 100));
            // Colvar means colour jitter in random mode and a brightness cut-off in Mask mode; at
            // 0 there is no jitter and every non-black pixel passes the cut-off.
            props.Add(new Int32Property(PropertyNames.Colvar, 0, 0, 255));
            props.Add(new BooleanProperty(PropertyNames.Merge, false));
            props.Add(new BooleanProperty(PropertyNames.Mask, false));
            props.Add(new Int32Property(PropertyNames.Duration, 0, 0, 255));
            props.Add(new Int32Property(PropertyNames.Mix, 100, 0, 100));


            List<PropertyCollectionRule> propRules = new List<PropertyCollectionRule>();

            // The read-only state of the three tint weights and of Duration follows the Mask
            // checkbox. Backcol is left out because Mask mode still uses it to decide how often
            // the back color appears.
            propRules.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.Orange, PropertyNames.Mask, false));
            propRules.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.Green, PropertyNames.Mask, false));
            propRules.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.Purple, PropertyNames.Mask, false));
            propRules.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.Duration, PropertyNames.Mask, false));



            return new PropertyCollection(props, propRules);
        }


        /// <summary>
        /// Linear blend per channel: intensity 1 gives dstpix and 0 gives srcpix. Example: R 255
        /// over 55 at 0.5 gives 127.5+27.5=155, and the byte cast drops any fraction. Alpha stays
        /// as dstpix had it.
        /// </summary>
        private ColorBgra EffectMix(ColorBgra dstpix, ColorBgra srcpix, double intensity)
        {
            dstpix.R = ((byte)((dstpix.R) * intensity + (1.00 - intensity) * srcpix.R));
            dstpix.G = ((byte)((dstpix.G) * intensity + (1.00 - intensity) * srcpix.G));
            dstpix.B = ((byte)((dstpix.B) * intensity + (1.00 - intensity) * srcpix.B));
            return dstpix;
        }

        /// <summary>
        /// Clamps to 0..255 so that jittered or averaged channels cannot wrap around when stored as
        /// bytes.
        /// </summary>
        private byte CTB(int v)
        {
            return Int32Util.ClampToByte(v);
        }

        /// <summary>
        /// Starts from the default controls, then sets the slider tints and the labels for the
        /// culture held in CICC.
        /// </summary>
        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);


            // hide the display names of Merge and Mask
            configUI.SetPropertyControlValue(PropertyNames.Merge, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Mask, ControlInfoPropertyNames.DisplayName, string.Empty);


            // FromBgr takes blue first, so these are the same RGB values that Render gives oran,
            // verd and viol (orange is 255,102,51); each slider shows the tint it weights. The
            // Backcol slider shows the primary color as it is when the dialog opens.
            configUI.SetPropertyControlValue(PropertyNames.Orange, ControlInfoPropertyNames.SliderSolidColors, new ColorBgra[] { ColorBgra.FromBgr(0x33, 0x66, 0xFF), ColorBgra.FromBgr(0x33, 0x66, 0xFF) });
            configUI.SetPropertyControlValue(PropertyNames.Green, ControlInfoPropertyNames.SliderSolidColors, new ColorBgra[] { ColorBgra.FromBgr(0x55, 0xDD, 0x66), ColorBgra.FromBgr(0x55, 0xDD, 0x66) });
            configUI.SetPropertyControlValue(PropertyNames.Purple, ControlInfoPropertyNames.SliderSolidColors, new ColorBgra[] { ColorBgra.FromBgr(0xAA, 0x00, 0x88), ColorBgra.FromBgr(0xAA, 0x00, 0x88) });
            configUI.SetPropertyControlValue(PropertyNames.Backcol, ControlInfoPropertyNames.SliderSolidColors, new ColorBgra[] { EnvironmentParameters.PrimaryColor, EnvironmentParameters.PrimaryColor });


            if (AutoChromeNoisePlugin.CICC == "French")
            {
                configUI.SetPropertyControlValue(PropertyNames.Orange, ControlInfoPropertyNames.DisplayName, "% Orange");
                configUI.SetPropertyControlValue(PropertyNames.Green, ControlInfoPropertyNames.DisplayName, "% Vert");
                configUI.SetPropertyControlValue(PropertyNames.Purple, ControlInfoPropertyNames.DisplayName, "% Pourpre");
                configUI.SetPropertyControlValue(PropertyNames.Backcol, ControlInfoPropertyNames.DisplayName, "% Arrière plan");

                configUI.SetPropertyControlValue(PropertyNames.Colvar, ControlInfoPropertyNames.DisplayName, "Variation de couleur");
                // The display names of Merge and Mask were blanked above, so their Description
                // text is the caption the user sees beside each checkbox.
                configUI.SetPropertyControlValue(PropertyNames.Merge, ControlInfoPropertyNames.Description, "Fusion avec l'image");
                configUI.SetPropertyControlValue(PropertyNames.Mask, ControlInfoPropertyNames.Description, "Masque Orange-Vert-Pourpre");
                configUI.SetPropertyControlValue(PropertyNames.Duration, ControlInfoPropertyNames.DisplayName, "Durée");
                configUI.SetPropertyControlValue(PropertyNames.Mix, ControlInfoPropertyNames.DisplayName, "Mixage de l'effet");
            }
            else if (AutoChromeNoisePlugin.CICC == "Russian")
            {
                configUI.SetPropertyControlValue(PropertyNames.Orange, ControlInfoPropertyNames.DisplayName, "Оранжевый, %");
                configUI.SetPropertyControlValue(PropertyNames.Green, ControlInfoPropertyNames.DisplayName, "Зеленый, %");
                configUI.SetPropertyControlValue(PropertyNames.Purple, ControlInfoPropertyNames.DisplayName, "Фиолетовый, %");
                configUI.SetPropertyControlValue(PropertyNames.Backcol, ControlInfoPropertyNames.DisplayName, "Цвет фона, %");

                configUI.SetPropertyControlValue(PropertyNames.Colvar, ControlInfoPropertyNames.DisplayName, "Изменение цвета");
                configUI.SetPropertyControlValue(PropertyNames.Merge, ControlInfoPropertyNames.Description, "Объединить с изображением");
                configUI.SetPropertyControlValue(PropertyNames.Mask, ControlInfoPropertyNames.Description, "Маска оранжевый-зеленый-фиолетовый");
                configUI.SetPropertyControlValue(PropertyNames.Duration, ControlInfoPropertyNames.DisplayName, "Протяженность");
                configUI.SetPropertyControlValue(PropertyNames.Mix, ControlInfoPropertyNames.DisplayName, "Смешивание");
            }
            else
            {
                configUI.SetPropertyControlValue(PropertyNames.Orange, ControlInfoPropertyNames.DisplayName, "Orange %");
                configUI.SetPropertyControlValue(PropertyNames.Green, ControlInfoPropertyNames.DisplayName, "Green %");
                configUI.SetPropertyControlValue(PropertyNames.Purple, ControlInfoPropertyNames.DisplayName, "Purple %");
                configUI.SetPropertyControlValue(PropertyNames.Backcol, ControlInfoPropertyNames.DisplayName, "Back color %");

                configUI.SetPropertyControlValue(PropertyNames.Colvar, ControlInfoPropertyNames.DisplayName, "Color variation");
                configUI.SetPropertyControlValue(PropertyNames.Merge, ControlInfoPropertyNames.Description, "Merge with image");
                configUI.SetPropertyControlValue(PropertyNames.Mask, ControlInfoPropertyNames.Description, "Mask Orange-Green-Purple");
                configUI.SetPropertyControlValue(PropertyNames.Duration, ControlInfoPropertyNames.DisplayName, "Duration");
                configUI.SetPropertyControlValue(PropertyNames.Mix, ControlInfoPropertyNames.DisplayName, "Effect Mix");
            }

            return configUI;
        }

        /// <summary>
        /// Runs before OnRender and copies each token value into a field, so the per-pixel loops
        /// read plain fields, then passes the call on to the base implementation.
        /// </summary>
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            Orange = newToken.GetProperty<Int32Property>(PropertyNames.Orange).Value;
            Green = newToken.GetProperty<Int32Property>(PropertyNames.Green).Value;
            Purple = newToken.GetProperty<Int32Property>(PropertyNames.Purple).Value;
            Backcol = newToken.GetProperty<Int32Property>(PropertyNames.Backcol).Value;
            Colvar = newToken.GetProperty<Int32Property>(PropertyNames.Colvar).Value;
            Merge = newToken.GetProperty<BooleanProperty>(PropertyNames.Merge).Value;
            Mask = newToken.GetProperty<BooleanProperty>(PropertyNames.Mask).Value;
            Duration = newToken.GetProperty<Int32Property>(PropertyNames.Duration).Value;
            Mix = newToken.GetProperty<Int32Property>(PropertyNames.Mix).Value;
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        /// <summary>
        /// Fills the dialog title and its plain-text help content.
        /// </summary>
        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            // Plain text help content
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;


            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            var sVersion = " V" + version.Major + "." + version.Minor + "." + version.Build + "." + version.Revision + "\n\n" + AutoChromeNoisePlugin.StaticDescription + "\n";

            // version and title Dialog
            props[ControlInfoPropertyNames.WindowTitle].Value = AutoChromeNoisePlugin.StaticName ;
            props[ControlInfoPropertyNames.WindowHelpContent].Value = AutoChromeNoisePlugin.StaticName + sVersion + "\n" + AutoChromeNoisePlugin.StaticCopyright;

            base.OnCustomizeConfigUIWindowProperties(props);
        }



        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            // An empty batch returns at once; otherwise each rectangle from startIndex to
            // startIndex+length-1 is rendered on its own.
            if (length == 0) return;
            for (int i = startIndex; i < startIndex + length; ++i)
            {

                Render(DstArgs.Surface, SrcArgs.Surface, rois[i]);
            }
        }



        void Render(Surface dst, Surface src, Rectangle rect)
        {
            // First use of Render on a thread that did not run the initializer; the seed mixes
            // that thread's hash with the current tick count.
            if (threadRand == null)
            {
                threadRand = new Random(Thread.CurrentThread.GetHashCode() ^ unchecked((int)DateTime.Now.Ticks));
            }
            Random rand = threadRand;




            // total is the exclusive upper bound for the random picks, and the running sums split
            // it into ranges. With the defaults the thresholds are 24, 63 and 97, so alea 0..23
            // gives orange, 24..62 green, 63..96 purple and 97..99 the back color. If all four
            // weights are 0, Next(0) returns 0, which is below no threshold, so every random-mode
            // pixel gets the back color.
            int total = Orange + Green + Purple + Backcol;


            // color thresholds
            int seuilov = Orange;
            int seuilvg = seuilov + Green;
            int seuilgp = seuilvg + Purple;

            // Drawn once per rectangle. In random mode it carries from pixel to pixel and from row
            // to row until Duration triggers a new draw, so the first streak of each rectangle
            // uses this value.
            int alea = rand.Next(total);

            double dmix = Mix / 100.0;

            // Each tint starts as a copy of the primary color, so it keeps that color's alpha, and
            // then gets fixed RGB values; backc stays the primary color as it is.
            ColorBgra oran = EnvironmentParameters.PrimaryColor;

            ColorBgra verd = oran;
            ColorBgra viol = oran;
            ColorBgra backc = EnvironmentParameters.PrimaryColor;

            oran.R = 255;
            oran.G = 102;
            oran.B = 51;

            verd.R = 102;
            verd.G = 221;
            verd.B = 85;

            viol.R = 136;
            viol.G = 0;
            viol.B = 170;




            // Mask mode colours each pixel by the source's strongest channel (red to orange, green
            // to green, blue to purple) when its average brightness is above Colvar. A tie for the
            // top channel, a dark pixel or a random back-color draw gives backc. Example: source
            // (200,100,50) has an average of 116 and red leads, so with Colvar 0 it becomes
            // orange.
            if (Mask)
            {
                for (int y = rect.Top; y < rect.Bottom; y++)
                {
                    if (IsCancelRequested) return;

                    for (int x = rect.Left; x < rect.Right; x++)
                    {
                        ColorBgra csrc = src[x, y];
                        int rs = csrc.R;
                        int gs = csrc.G;
                        int bs = csrc.B;
                        int nbt = (rs + gs + bs) / 3;


                        // When Backcol is above 0, each pixel draws again and lands at or above
                        // seuilgp with chance Backcol/total (3 in 100 with the defaults). Setting
                        // nbt to -1 fails every brightness test, so that pixel becomes the back
                        // color.
                        if (Backcol > 0)
                        {
                            alea = rand.Next(total);

                            if (alea >= seuilgp)
                            {
                                nbt = -1;
                            }

                        }


                        ColorBgra cdst;
                        if (nbt > Colvar && rs > gs && rs > bs)
                        {
                            cdst = oran;
                        }
                        else if (nbt > Colvar && gs > rs && gs > bs)
                        {
                            cdst = verd;
                        }
                        else if (nbt > Colvar && bs > rs && bs > gs)
                        {
                            cdst = viol;
                        }
                        else
                        {
                            cdst = backc;
                        }
                        // dmix is Mix/100, so Mix 100 writes the tint unblended and lower values
                        // move the result toward the source pixel.
                        if (Mix < 100)
                        {
                            dst[x, y] = EffectMix(cdst, csrc, dmix);
                        }
                        else
                        {
                            dst[x, y] = cdst;
                        }
                    }
                }
            }
            else
            {
                for (int y = rect.Top; y < rect.Bottom; y++)
                {
                    if (IsCancelRequested) return;

                    for (int x = rect.Left; x < rect.Right; x++)
                    {

                        // Random.Next(0) and Next(1) both return 0, so a Duration of 0 or 1 draws
                        // a new colour for every pixel. Any other Duration d draws with chance
                        // 1/d, which gives runs about d pixels long along the row; Duration 10
                        // gives streaks of roughly ten pixels.
                        if (rand.Next(Duration) < 1)
                        {
                            alea = rand.Next(total);
                        }

                        ColorBgra cdst;
                        // The ranges are half-open, so a weight of 0 gives its colour an empty
                        // range and that colour never appears.
                        if (alea < seuilov)
                        {
                            cdst = oran;
                        }
                        else
                        {
                            if (alea < seuilvg)
                            {
                                cdst = verd;
                            }
                            else
                            {
                                if (alea < seuilgp)
                                {
                                    cdst = viol;
                                }
                                else
                                {
                                    cdst = backc;
                                }
                            }
                        }

                        // Jitter applies only to the three tints, never to the back color. iaj
                        // falls in -Colvar..Colvar-1 and is added equally to all three channels,
                        // which shifts brightness but not hue. Example: Colvar 20 with iaj 15
                        // turns orange (255,102,51) into (255,117,66) after clamping.
                        if (alea < seuilgp)
                        {
                            if (Colvar > 0)
                            {
                                int iaj = rand.Next(Colvar * 2) - Colvar;
                                cdst = ColorBgra.FromBgr(CTB(cdst.B + iaj), CTB(cdst.G + iaj), CTB(cdst.R + iaj));
                            }
                        }

                        // A tint is averaged with the source pixel only where the source's
                        // strongest channel matches that tint; otherwise the pixel becomes the
                        // grey of the source's average. Back-color pixels pass through unchanged.
                        // Example: source (200,100,50) under orange gives (227,101,50), and under
                        // green gives grey 116.
                        if (Merge)
                        {
                            //preserve the image natural color 
                            ColorBgra csrc = src[x, y];
                            int rs = csrc.R;
                            int gs = csrc.G;
                            int bs = csrc.B;
                            // The average of three bytes is at most 255, so this clamp only
                            // converts the value to a byte.
                            byte nbt = CTB((rs + gs + bs) / 3);

                            if (alea < seuilov)
                            {
                                if (rs > gs && rs > bs)
                                {
                                    cdst = ColorBgra.FromBgr(CTB((bs + cdst.B) / 2), CTB((gs + cdst.G) / 2), CTB((rs + cdst.R) / 2));
                                }
                                else
                                {
                                    cdst = ColorBgra.FromBgr(nbt, nbt, nbt);
                                }
                            }
                            else
                            {
                                if (alea < seuilvg)
                                {
                                    if (gs > rs && gs > bs)
                                    {
                                        cdst = ColorBgra.FromBgr(CTB((bs + cdst.B) / 2), CTB((gs + cdst.G) / 2), CTB((rs + cdst.R) / 2));
                                    }
                                    else
                                    {
                                        cdst = ColorBgra.FromBgr(nbt, nbt, nbt);
                                    }
                                }
                                else
                                {
                                    if (alea < seuilgp)
                                    {
                                        if (bs > rs && bs > gs)
                                        {
                                            cdst = ColorBgra.FromBgr(CTB((bs + cdst.B) / 2), CTB((gs + cdst.G) / 2), CTB((rs + cdst.R) / 2));
                                        }
                                        else
                                        {
                                            cdst = ColorBgra.FromBgr(nbt, nbt, nbt);
                                        }
                                    }
                                }
                            }
                        }

                        // The source pixel is read again here because csrc from the Merge block is
                        // out of scope.
                        if (Mix < 100)
                        {
                            dst[x, y] = EffectMix(cdst, src[x, y], dmix);
                        }
                        else
                        {
                            dst[x, y] = cdst;
                        }
                    }
                }
            }
        }

   
    }
}
