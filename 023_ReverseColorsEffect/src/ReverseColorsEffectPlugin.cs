/*
 * Builds an image effect for the Paint.NET host that inverts single colour channels, replacing a
 * value v with 255 minus v, for each pixel whose channel value lies inside, or optionally outside,
 * a chosen range. OnCreatePropertyCollection declares four groups of settings, one each for red,
 * green, blue and alpha. Each group holds an enable flag, a flag that moves the inversion outside
 * the range, a minimum and a maximum. OnCreateConfigUI labels these controls by UI language.
 * Before drawing, OnSetRenderInfo copies the chosen values into private fields, and OnRender then
 * hands each rectangle to Render, which reads those fields for every pixel.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Globalization;
[assembly: AssemblyTitle("Reverse Colors")]
[assembly: AssemblyVersion("1.2.5.29336")]
[assembly: AssemblyProduct("Reverse Colors")]
[assembly: AssemblyCopyright("Copyright ©2017 by MelraRio")]
namespace ReverseColorsEffect
{

    /// <summary>
    /// The display name given to the attribute is fixed text and is not chosen by language as
    /// StaticName is.
    /// </summary>
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Reverse Colors")]
    public class ReverseColorsEffectPlugin : PropertyBasedEffect
    {
        /// <summary>
        /// Chooses the name by comparing CICC exactly with the English culture names French and
        /// Russian. Any other value, including one with a region added in parentheses, falls to the
        /// English text.
        /// </summary>
        public static string StaticName { get { if (CICC == "French") return "Inverser les Couleurs";
                else if (CICC == "Russian") return "Обратные цвета";
                else return "Reverse Colors"; } }
        /// <summary>
        /// Unlike the other localized strings, this one switches on the culture's short name, so
        /// only the neutral names "fr" and "ru" match. A region-specific name such as "fr-FR" takes
        /// the default branch. The default label sits between the cases, which C# allows because
        /// case order does not affect matching.
        /// </summary>
        public static string StaticDescription { get {switch (CultureInfo.CurrentUICulture.Name) { case "fr": return "Inverse séparément les valeurs des canaux de couleurs RVB et A.";
                    default: return "Reverse separately the value of each RGB and A channels.";
                    case "ru": return "Reverse separately the value of each RGB and A channels.";                  }
            } }
        /// <summary>
        /// Uses the same exact-match selection as StaticName. Each returned text contains a line
        /// break, so it spans two lines in the help window.
        /// </summary>
        public static string StaticCopyright { get { if (CICC == "French") return "Copyright ©2017 par MelraRio\nTous droits réservés.";
                else if (CICC == "Russian") return "Copyright ©MelraRio, 2017\nВсе права защищены.";
                else return "Copyright ©2017 by MelraRio\nAll rights reserved."; } }
        /// <summary>
        /// Creates a new Bitmap on every read, from a resource embedded in the assembly and located
        /// by the namespace of ReverseColorsEffectPlugin plus the given file name.
        /// </summary>
        public static System.Drawing.Image StaticIcon { get { return new Bitmap(typeof(ReverseColorsEffectPlugin), "Reverse Colors.png");  } }
        /// <summary>
        /// Read once when the class is first used, so a later change of the UI culture does not
        /// change the labels. StaticName, StaticCopyright and OnCreateConfigUI compare against this
        /// value.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

        /// <summary>
        /// Passes "Color" as the submenu and EffectFlags.Configurable, so the host opens the dialog
        /// built by OnCreateConfigUI before rendering.
        /// </summary>
        public ReverseColorsEffectPlugin()
            : base(StaticName, StaticIcon, "Color",EffectFlags.Configurable)
        {

        }

        /// <summary>
        /// Keys that link each property, dialog control and token value. They come in four groups
        /// of four, in red, green, blue, alpha order: an enable flag, an outside-the-range flag,
        /// then the range minimum and maximum. Renaming a member changes the key used by every
        /// GetProperty and SetPropertyControlValue call.
        /// </summary>
        public enum PropertyNames
        {
            Amount1,
            Amount1b,
            Amount2,
            Amount3,
            Amount4,
            Amount4b,
            Amount5,
            Amount6,
            Amount7,
            Amount7b,
            Amount8,
            Amount9,
            Amount10,
            Amount10b,
            Amount11,
            Amount12,
        }

        /// <summary>
        /// Render-time copies of the token values, written by OnSetRenderInfo and read for every
        /// pixel by Render. They keep the same grouping as PropertyNames.
        /// </summary>
        private bool Amount1;
        private bool Amount1b;
        /// <summary>
        /// Range bounds are inclusive, lie between 0 and 255, and are compared directly with byte
        /// channel values.
        /// </summary>
        private int Amount2;
        private int Amount3;
        private bool Amount4;
        private bool Amount4b;
        private int Amount5;
        private int Amount6;
        private bool Amount7;
        private bool Amount7b;
        private int Amount8;
        private int Amount9;
        private bool Amount10;
        private bool Amount10b;
        private int Amount11;
        private int Amount12;
        

        /// <summary>
        /// Declares the sixteen settings and the rules that link them. The host builds the dialog
        /// and the config tokens from the collection returned here.
        /// </summary>
        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> LProperty = new List<Property>();
            // Red, green and blue start disabled with the full range 0 to 255, so enabling a
            // channel without moving its sliders inverts every value of that channel.
            LProperty.Add(new BooleanProperty(PropertyNames.Amount1, false));
            LProperty.Add(new BooleanProperty(PropertyNames.Amount1b, false));
            LProperty.Add(new Int32Property(PropertyNames.Amount2, 0, 0, 255));
            LProperty.Add(new Int32Property(PropertyNames.Amount3, 255, 0, 255));
            LProperty.Add(new BooleanProperty(PropertyNames.Amount4, false));
            LProperty.Add(new BooleanProperty(PropertyNames.Amount4b, false));
            LProperty.Add(new Int32Property(PropertyNames.Amount5, 0, 0, 255));
            LProperty.Add(new Int32Property(PropertyNames.Amount6, 255, 0, 255));
            LProperty.Add(new BooleanProperty(PropertyNames.Amount7, false));
            LProperty.Add(new BooleanProperty(PropertyNames.Amount7b, false));
            LProperty.Add(new Int32Property(PropertyNames.Amount8, 0, 0, 255));
            LProperty.Add(new Int32Property(PropertyNames.Amount9, 255, 0, 255));
            // Alpha is the only channel enabled by default, with a range of 1 to 254. A fully
            // transparent alpha of 0 and a fully opaque alpha of 255 stay as they are, while alpha
            // 100 becomes 155. The effect as first opened therefore changes only partly
            // transparent pixels.
            LProperty.Add(new BooleanProperty(PropertyNames.Amount10, true));
            LProperty.Add(new BooleanProperty(PropertyNames.Amount10b, false));
            LProperty.Add(new Int32Property(PropertyNames.Amount11, 1, 0, 255));
            LProperty.Add(new Int32Property(PropertyNames.Amount12, 254, 0, 255));

            List<PropertyCollectionRule> LPropertyCollectionRule = new List<PropertyCollectionRule>();
            // Ties each minimum and maximum pair together, so the two sliders of a channel are
            // bound to each other rather than moving freely.
            LPropertyCollectionRule.Add(new SoftMutuallyBoundMinMaxRule<int, Int32Property>(PropertyNames.Amount2, PropertyNames.Amount3));
            LPropertyCollectionRule.Add(new SoftMutuallyBoundMinMaxRule<int, Int32Property>(PropertyNames.Amount5, PropertyNames.Amount6));
            LPropertyCollectionRule.Add(new SoftMutuallyBoundMinMaxRule<int, Int32Property>(PropertyNames.Amount8, PropertyNames.Amount9));
            LPropertyCollectionRule.Add(new SoftMutuallyBoundMinMaxRule<int, Int32Property>(PropertyNames.Amount11, PropertyNames.Amount12));
            // With the last argument true, each slider pair and outside flag is read-only while
            // its channel's enable box is unchecked. Only the controls of enabled channels can be
            // changed.
            LPropertyCollectionRule.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.Amount2, PropertyNames.Amount1, true));
            LPropertyCollectionRule.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.Amount3, PropertyNames.Amount1, true));
            LPropertyCollectionRule.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.Amount1b, PropertyNames.Amount1, true));
            LPropertyCollectionRule.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.Amount5, PropertyNames.Amount4, true));
            LPropertyCollectionRule.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.Amount6, PropertyNames.Amount4, true));
            LPropertyCollectionRule.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.Amount4b, PropertyNames.Amount4, true));
            LPropertyCollectionRule.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.Amount8, PropertyNames.Amount7, true));
            LPropertyCollectionRule.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.Amount9, PropertyNames.Amount7, true));
            LPropertyCollectionRule.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.Amount7b, PropertyNames.Amount7, true));
            LPropertyCollectionRule.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.Amount11, PropertyNames.Amount10, true));
            LPropertyCollectionRule.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.Amount12, PropertyNames.Amount10, true));
            LPropertyCollectionRule.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.Amount10b, PropertyNames.Amount10, true));

            return new PropertyCollection(LProperty, LPropertyCollectionRule);
        }
        
        /// <summary>
        /// Starts from the host's default controls for the collection and only changes labels and
        /// slider colours, so the controls keep the order of the properties above.
        /// </summary>
        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);
            
            // Clears the heading above each checkbox. The checkbox text comes from the Description
            // values set in the language branches below.
            configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Amount10, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Amount1b, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Amount4b, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Amount7b, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Amount10b, ControlInfoPropertyNames.DisplayName, string.Empty);

            // ColorBgra.FromBgr takes blue, green, red in that order, so FromBgr(0x00, 0x00, 0xff)
            // is pure red. The red minimum slider shades from black to red and the maximum from
            // red to white. Green and blue follow the same pattern, and the alpha sliders keep the
            // default look.
            configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.SliderSystemColors, new ColorBgra[] { ColorBgra.FromBgr(0x00, 0x00, 0x00), ColorBgra.FromBgr(0x00, 0x00, 0xff) });
            configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.SliderSystemColors, new ColorBgra[] { ColorBgra.FromBgr(0x00, 0x00, 0xff), ColorBgra.FromBgr(0xff, 0xff, 0xff) });
            configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.SliderSystemColors, new ColorBgra[] { ColorBgra.FromBgr(0x00, 0x00, 0x00), ColorBgra.FromBgr(0x00, 0xff, 0x00) });
            configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.SliderSystemColors, new ColorBgra[] { ColorBgra.FromBgr(0x00, 0xff, 0x00), ColorBgra.FromBgr(0xff, 0xff, 0xff) });
            configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.SliderSystemColors, new ColorBgra[] { ColorBgra.FromBgr(0x00, 0x00, 0x00), ColorBgra.FromBgr(0xff, 0x00, 0x00) });
            configUI.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.SliderSystemColors, new ColorBgra[] { ColorBgra.FromBgr(0xff, 0x00, 0x00), ColorBgra.FromBgr(0xff, 0xff, 0xff) });

            // Uses the same exact CICC comparison as StaticName. Each branch sets the checkbox
            // texts and slider headings of all four channels, so a new language needs a complete
            // branch of its own.
            if (CICC == "French")
            {
                configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.Description, "Inverser Rouge");
                configUI.SetPropertyControlValue(PropertyNames.Amount1b, ControlInfoPropertyNames.Description, "Inverser test");
                configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Minimum Rouge");
                configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Maximum Rouge");
                configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.Description, "Inverser Vert");
                configUI.SetPropertyControlValue(PropertyNames.Amount4b, ControlInfoPropertyNames.Description, "Inverser test");
                configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Minimum Vert");
                configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, "Maximum Vert");
                configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.Description, "Inverser Bleu");
                configUI.SetPropertyControlValue(PropertyNames.Amount7b, ControlInfoPropertyNames.Description, "Inverser test");
                configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.DisplayName, "Minimum Bleu");
                configUI.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.DisplayName, "Maximum Bleu");
                configUI.SetPropertyControlValue(PropertyNames.Amount10, ControlInfoPropertyNames.Description, "Inverser Alpha");
                configUI.SetPropertyControlValue(PropertyNames.Amount10b, ControlInfoPropertyNames.Description, "Inverser test");
                configUI.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.DisplayName, "Minimum Alpha");
                configUI.SetPropertyControlValue(PropertyNames.Amount12, ControlInfoPropertyNames.DisplayName, "Maximum Alpha");
            }
            else if (CICC == "Russian")
            {
                configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.Description, "Инвертировать красный");
                configUI.SetPropertyControlValue(PropertyNames.Amount1b, ControlInfoPropertyNames.Description, "Инвертировать диапазон");
                configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Минимум красного");
                configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Максимум красного");
                configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.Description, "Инвертировать зеленый");
                configUI.SetPropertyControlValue(PropertyNames.Amount4b, ControlInfoPropertyNames.Description, "Инвертировать диапазон");
                configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Минимум зеленого");
                configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, "Максимум зеленого");
                configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.Description, "Инвертировать синий");
                configUI.SetPropertyControlValue(PropertyNames.Amount7b, ControlInfoPropertyNames.Description, "Инвертировать диапазон");
                configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.DisplayName, "Минимум синего");
                configUI.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.DisplayName, "Максимум синего");
                configUI.SetPropertyControlValue(PropertyNames.Amount10, ControlInfoPropertyNames.Description, "Инвертировать альфа");
                configUI.SetPropertyControlValue(PropertyNames.Amount10b, ControlInfoPropertyNames.Description, "Инвертировать диапазон");
                configUI.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.DisplayName, "Минимум альфа");
                configUI.SetPropertyControlValue(PropertyNames.Amount12, ControlInfoPropertyNames.DisplayName, "Максимум альфа");
            }
            else
            {
                configUI.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.Description, "Inverse Red");
                configUI.SetPropertyControlValue(PropertyNames.Amount1b, ControlInfoPropertyNames.Description, "Inverse test");
                configUI.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Minimum Red");
                configUI.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Maximum Red");
                configUI.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.Description, "Inverse Green");
                configUI.SetPropertyControlValue(PropertyNames.Amount4b, ControlInfoPropertyNames.Description, "Inverse test");
                configUI.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Minimum Green");
                configUI.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, "Maximum Green");
                configUI.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.Description, "Inverse Blue");
                configUI.SetPropertyControlValue(PropertyNames.Amount7b, ControlInfoPropertyNames.Description, "Inverse test");
                configUI.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.DisplayName, "Minimum Blue");
                configUI.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.DisplayName, "Maximum Blue");
                configUI.SetPropertyControlValue(PropertyNames.Amount10, ControlInfoPropertyNames.Description, "Inverse Alpha");
                configUI.SetPropertyControlValue(PropertyNames.Amount10b, ControlInfoPropertyNames.Description, "Inverse test");
                configUI.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.DisplayName, "Minimum Alpha");
                configUI.SetPropertyControlValue(PropertyNames.Amount12, ControlInfoPropertyNames.DisplayName, "Maximum Alpha");
            }

            return configUI;
        }

        /// <summary>
        /// The host calls this with the current settings before OnRender. Copying each value into a
        /// field here means Render never looks anything up in the token for each pixel.
        /// </summary>
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            Amount1 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount1).Value;
            Amount1b = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount1b).Value;
            Amount2 = newToken.GetProperty<Int32Property>(PropertyNames.Amount2).Value;
            Amount3 = newToken.GetProperty<Int32Property>(PropertyNames.Amount3).Value;
            Amount4 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount4).Value;
            Amount4b = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount4b).Value;
            Amount5 = newToken.GetProperty<Int32Property>(PropertyNames.Amount5).Value;
            Amount6 = newToken.GetProperty<Int32Property>(PropertyNames.Amount6).Value;
            Amount7 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount7).Value;
            Amount7b = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount7b).Value;
            Amount8  =newToken.GetProperty<Int32Property>(PropertyNames.Amount8).Value;
            Amount9 = newToken.GetProperty<Int32Property>(PropertyNames.Amount9).Value;
            Amount10 = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount10).Value;
            Amount10b = newToken.GetProperty<BooleanProperty>(PropertyNames.Amount10b).Value;
            Amount11 = newToken.GetProperty<Int32Property>(PropertyNames.Amount11).Value;
            Amount12 = newToken.GetProperty<Int32Property>(PropertyNames.Amount12).Value;
            // Calls the base class only after all sixteen fields are filled, passing the same
            // token and surfaces on.
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
            
        }

        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            // Add help button to effect UI
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;

            // Add some help text ...
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            string nV = " V" + version.Major + "." + version.Minor + "." + version.Build + "." + version.Revision + "\n\n" + StaticDescription + "\n";

            // ... and a custom title
            props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
            // Show name, description, copyright and version
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + nV + "\n" + StaticCopyright;

            base.OnCustomizeConfigUIWindowProperties(props);
        }

        /// <summary>
        /// Receives a slice of the rectangle array, from startIndex through startIndex plus length
        /// minus one, and renders each rectangle in turn.
        /// </summary>
        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            // An empty slice returns at once; the loop below would also do nothing in that case.
            if (length == 0) return;
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Render(DstArgs.Surface, SrcArgs.Surface, rois[i]);
            }
        }

        /// <summary>
        /// Writes every pixel of rect in dst from the pixel at the same position in src. Pixels
        /// outside rect are left to other calls.
        /// </summary>
        void Render(Surface dst, Surface src, Rectangle rect)
        {

            Rectangle selection = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();

            #region User Entry Point

            // Works row by row and checks IsCancelRequested at the start of each row. On cancel it
            // returns, so the remaining rows of this rectangle are left unwritten.
            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                if (IsCancelRequested) return;
                for (int x = rect.Left; x < rect.Right; x++)
                    {
                    // ColorBgra is a value type, so srcPixel is a copy and editing it leaves src
                    // untouched. Each channel block reads and writes only its own channel, so the
                    // order of the blocks does not matter.
                    ColorBgra srcPixel = src[x,y];

                    // Red: with Amount1b clear, values from Amount2 to Amount3 inclusive are
                    // inverted; with it set, only values below Amount2 or above Amount3 are. For
                    // example, with a range of 50 to 200, R = 30 becomes 225 only when Amount1b is
                    // set, and R = 100 becomes 155 only when it is clear.
                    if (Amount1)
                    {
                        int v = srcPixel.R;
                        // When Amount1b is set, the !Amount1b test sends an in-range value to the
                        // else branch. There the outside test fails, so the value is kept as it
                        // is.
                        if (v >= Amount2 && v <= Amount3 && !Amount1b)
                        {
                            // 255 - v stays between 0 and 255 for any byte v, so the cast never
                            // wraps.
                            srcPixel.R = (byte)(255 - v);
                        }
                        else if (v < Amount2 || v > Amount3)
                        {
                            if (Amount1b) srcPixel.R = (byte)(255 - v);
                        }
                    }
                    // Green follows the red logic, with Amount5 to Amount6 as the range and
                    // Amount4b as the outside flag.
                    if (Amount4)
                    {
                        int v = srcPixel.G;
                        if (v >= Amount5 && v <= Amount6 && !Amount4b)
                        {
                            srcPixel.G = (byte)(255 - v);
                        }
                        else if (v < Amount5 || v > Amount6)
                        {
                            if (Amount4b) srcPixel.G = (byte)(255 - v);
                        }
                    }
                    // Blue follows the red logic, with Amount8 to Amount9 as the range and
                    // Amount7b as the outside flag.
                    if (Amount7)
                    {
                        int v = srcPixel.B;
                        if (v >= Amount8 && v <= Amount9 && !Amount7b)
                        {
                            srcPixel.B = (byte)(255 - v);
                        }
                        else if (v < Amount8 || v > Amount9)
                        {
                            if (Amount7b) srcPixel.B = (byte)(255 - v);
                        }
                    }
                    // Alpha uses the same logic. With the defaults of 1 to 254 and Amount10b
                    // clear, alpha 0 and 255 are kept and alpha 1 becomes 254.
                    if (Amount10)
                    {
                        int v = srcPixel.A;
                        if (v >= Amount11 && v <= Amount12 && !Amount10b)
                        {
                            srcPixel.A = (byte)(255 - v);
                        }
                        else if (v < Amount11 || v > Amount12)
                        {
                            if (Amount10b) srcPixel.A = (byte)(255 - v);
                        }
                    }

                    // The pixel is written whether or not any channel changed, so disabled
                    // channels are copied through unchanged.
                    dst[x, y] = srcPixel;
                }
            }


            #endregion

        }

    }
}
