/*
 * Generates a rainbow or grayscale "nebula" texture inside a host paint program's effect
 * framework. OnCreatePropertyCollection and OnCreateConfigUI build the dialog and its localized
 * labels. OnSetRenderInfo copies the chosen values into fields. The host then calls OnRender with
 * rectangles of the destination, and Render walks each pixel. It maps each pixel's offset from a
 * centre to a radius and angle, optionally bent by a sine/cosine disturbance, and hands them to
 * Func (colour) or FuncG (gray). The source surface is used only for its bounds and the selection;
 * its pixels are never read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Globalization;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

namespace NebulousEffect
{
    /// <summary>
    /// Links the effect to PluginSupportInfo, which supplies author, version and keyword metadata
    /// to the host.
    /// </summary>
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Nebulous")]
    public class NebulousEffectPlugin : PropertyBasedEffect
    {
        /// <summary>
        /// Names of properties.
        /// </summary>
        public enum PropertyNames
        {
            /// <summary>
            /// Each name keys one property in OnCreatePropertyCollection, one control in
            /// OnCreateConfigUI and one read in OnSetRenderInfo, so all three places must use the
            /// same names.
            /// </summary>
            FactX,
            FactY,
            FactW,
            DistLvl,
            DistH,
            DistV,
            Centr,
            GrayLvl,
            ClrAngle,
            Zoom,

            Alpha,
        }

        /// <summary>
        /// Options in the dropdown menu for transparency.
        /// </summary>
        public enum AlphaOptions
        {
            /// <summary>
            /// The declaration order gives the values 0 to 4 that end up in the Alpha byte, and
            /// Func and FuncG test those raw numbers, so reordering these members changes which
            /// transparency mode each entry selects.
            /// </summary>
            AlphaOptionsNone,
            AlphaOptionsDark1,
            AlphaOptionsDark2,
            AlphaOptionsLight1,
            AlphaOptionsLight2,
        }


        /// <summary>
        /// Captured once when the type is first used; the exact English names "French" and
        /// "Russian" select the translated strings, and any other name falls back to English.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

        /// <summary>
        /// Titre du plugin
        /// </summary>
        public static string StaticName
        {
            get
            {
                return CICC == "French" ? "Nebulous"
                    : CICC == "Russian" ? "Туманность"
                    : "Nebulous";
            }
        }


        /// <summary>
        /// Description
        /// </summary>
        public static string StaticDescription
        {
            get
            {
                // Unlike the other strings, this one switches on the culture code, so only the
                // neutral codes "fr" and "ru" match, and a regional code such as "fr-FR" gets the
                // English text.
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "Générateur de texture nébuleuse aux couleurs arc-en-ciel.";
                    case "ru":
                        return "Генератор текстуры радужной туманности.";
                    default:
                        return "Nebulous Rainbow texture generator.";
                }
            }
        }

        /// <summary>
        /// Copyright
        /// </summary>
        public static string StaticCopyright
        {
            get
            {
                return CICC == "French" ? "Copyright ©2017 par MelraRio\nTous droits réservés."
                : CICC == "Russian" ? "Copyright ©MelraRio, 2017\nВсе права защищены."
                : "Copyright ©2017 by MelraRio\nAll rights reserved.";
            }
        }

        /// <summary>
        /// Image de l'icône du plugin
        /// </summary>
        public static Image StaticIcon
        {
            get
            {
                // Builds a new Bitmap from the embedded resource on every access, resolving the
                // name relative to this type's namespace.
                return new Bitmap(typeof(NebulousEffectPlugin), "Nebulous.png");
            }
        }

        /// <summary>
        /// Sous-menu
        /// </summary>
        public static string SubmenuName
        {
            get { return "Texture"; }
        }

        /// <summary>
        /// Constructeur du plugin
        /// </summary>
        public NebulousEffectPlugin()
            : base(StaticName, StaticIcon, SubmenuName, EffectFlags.Configurable)
        {
        }

        /// <summary>
        /// Initialisation des valeurs des composants.
        /// </summary>
        protected override PropertyCollection OnCreatePropertyCollection()
        {
            // The integer factors are later divided by 10 in Render, so the default of 20 for
            // FactX and FactY becomes a factor of 2.0.
            List<Property> props = new List<Property>();
            props.Add(new Int32Property(PropertyNames.FactX, 20, -1000, 1000));
            props.Add(new Int32Property(PropertyNames.FactY, 20, -1000, 1000));
            props.Add(new Int32Property(PropertyNames.FactW, 0, -1000, 1000));
            // A level of 0 turns the disturbance off entirely, because Render skips that branch
            // when DistLvl is not positive.
            props.Add(new Int32Property(PropertyNames.DistLvl, 0, 0, 1000));
            props.Add(new Int32Property(PropertyNames.DistH, 5, -1000, 1000));
            props.Add(new Int32Property(PropertyNames.DistV, 5, -1000, 1000));

            props.Add(new BooleanProperty(PropertyNames.Centr, true));
            props.Add(new BooleanProperty(PropertyNames.GrayLvl, false));

            // Stored as an enum choice; OnSetRenderInfo turns it into the numeric mode 0 to 4.
            props.Add(StaticListChoiceProperty.CreateForEnum<AlphaOptions>(
                PropertyNames.Alpha, AlphaOptions.AlphaOptionsNone, false));

            // Degrees, converted to radians in Render and added to every pixel's phase, which
            // rotates the hue.
            props.Add(new DoubleProperty(PropertyNames.ClrAngle, 0, -180d, 180d));
            // Zero and negative values are allowed; Render maps them to a zoom-out factor instead
            // of dividing by them.
            props.Add(new DoubleProperty(PropertyNames.Zoom, 1, -1000d, 1000d));

            return new PropertyCollection(props);
        }

        /// <summary>
        /// Dialogue
        /// </summary>
        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            // Starts from the default controls and then only overrides labels and control kinds.
            ControlInfo configUI = CreateDefaultConfigUI(props);

            // The checkbox captions are blanked so that only the Description text set below
            // appears beside each box.
            configUI.SetPropertyControlValue(
                PropertyNames.Centr, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(
                PropertyNames.GrayLvl, ControlInfoPropertyNames.DisplayName, string.Empty);
            if (CICC == "French")
            {
                configUI.SetPropertyControlValue(PropertyNames.FactX, ControlInfoPropertyNames.DisplayName, "facteur X");
                configUI.SetPropertyControlValue(PropertyNames.FactY, ControlInfoPropertyNames.DisplayName, "facteur Y");
                configUI.SetPropertyControlValue(PropertyNames.FactW, ControlInfoPropertyNames.DisplayName, "Vague");
                configUI.SetPropertyControlValue(PropertyNames.DistLvl, ControlInfoPropertyNames.DisplayName, "Perturbation");
                configUI.SetPropertyControlValue(PropertyNames.DistH, ControlInfoPropertyNames.DisplayName, "Perturbation horizontale");
                configUI.SetPropertyControlValue(PropertyNames.DistV, ControlInfoPropertyNames.DisplayName, "Perturbation verticale");
                configUI.SetPropertyControlValue(PropertyNames.Centr, ControlInfoPropertyNames.Description, "Centré");
                configUI.SetPropertyControlValue(PropertyNames.GrayLvl, ControlInfoPropertyNames.Description, "Niveau de gris");
                configUI.SetPropertyControlValue(PropertyNames.ClrAngle, ControlInfoPropertyNames.DisplayName, "Angle de couleur");
                configUI.SetPropertyControlValue(PropertyNames.Zoom, ControlInfoPropertyNames.DisplayName, "Zoom");

                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.DisplayName, "Mode transparence");

                // Gives each dropdown entry a translated label; the underlying enum values stay
                // the same in every language.
                PropertyControlInfo alphaControl = configUI.FindControlForPropertyName(PropertyNames.Alpha);
                alphaControl.SetValueDisplayName(AlphaOptions.AlphaOptionsNone, "Aucun");
                alphaControl.SetValueDisplayName(AlphaOptions.AlphaOptionsDark1, "Sombre 1");
                alphaControl.SetValueDisplayName(AlphaOptions.AlphaOptionsDark2, "Sombre 2");
                alphaControl.SetValueDisplayName(AlphaOptions.AlphaOptionsLight1, "Clair 1");
                alphaControl.SetValueDisplayName(AlphaOptions.AlphaOptionsLight2, "Clair 2");
            }
            else
                if (CICC == "Russian")
            {
                configUI.SetPropertyControlValue(PropertyNames.FactX, ControlInfoPropertyNames.DisplayName, "Коэффициент X");
                configUI.SetPropertyControlValue(PropertyNames.FactY, ControlInfoPropertyNames.DisplayName, "Коэффициент Y");
                configUI.SetPropertyControlValue(PropertyNames.FactW, ControlInfoPropertyNames.DisplayName, "Размах");
                configUI.SetPropertyControlValue(PropertyNames.DistLvl, ControlInfoPropertyNames.DisplayName, "Коэффициент возмущения");
                configUI.SetPropertyControlValue(PropertyNames.DistH, ControlInfoPropertyNames.DisplayName, "Возмущение по горизонтали");
                configUI.SetPropertyControlValue(PropertyNames.DistV, ControlInfoPropertyNames.DisplayName, "Возмущение по вертикали");
                configUI.SetPropertyControlValue(PropertyNames.Centr, ControlInfoPropertyNames.Description, "По центру");
                configUI.SetPropertyControlValue(PropertyNames.GrayLvl, ControlInfoPropertyNames.Description, "Шкала серого цвета ");
                configUI.SetPropertyControlValue(PropertyNames.ClrAngle, ControlInfoPropertyNames.DisplayName, "Цветовой угол");
                configUI.SetPropertyControlValue(PropertyNames.Zoom, ControlInfoPropertyNames.DisplayName, "Масштаб");

                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.DisplayName, "Режим прозрачности");

                PropertyControlInfo alphaControl = configUI.FindControlForPropertyName(PropertyNames.Alpha);
                alphaControl.SetValueDisplayName(AlphaOptions.AlphaOptionsNone, "Нет");
                alphaControl.SetValueDisplayName(AlphaOptions.AlphaOptionsDark1, "Темный 1");
                alphaControl.SetValueDisplayName(AlphaOptions.AlphaOptionsDark2, "Темный 2");
                alphaControl.SetValueDisplayName(AlphaOptions.AlphaOptionsLight1, "Светлый 1");
                alphaControl.SetValueDisplayName(AlphaOptions.AlphaOptionsLight2, "Светлый 2");
            }else
            {
                configUI.SetPropertyControlValue(PropertyNames.FactX, ControlInfoPropertyNames.DisplayName, "X factor");
                configUI.SetPropertyControlValue(PropertyNames.FactY, ControlInfoPropertyNames.DisplayName, "Y factor");
                configUI.SetPropertyControlValue(PropertyNames.FactW, ControlInfoPropertyNames.DisplayName, "Wave");
                configUI.SetPropertyControlValue(PropertyNames.DistLvl, ControlInfoPropertyNames.DisplayName, "Disturbance factor");
                configUI.SetPropertyControlValue(PropertyNames.DistH, ControlInfoPropertyNames.DisplayName, "Horizontal Disturbance");
                configUI.SetPropertyControlValue(PropertyNames.DistV, ControlInfoPropertyNames.DisplayName, "Vertical Disturbance");
                configUI.SetPropertyControlValue(PropertyNames.Centr, ControlInfoPropertyNames.Description, "Centered");
                configUI.SetPropertyControlValue(PropertyNames.GrayLvl, ControlInfoPropertyNames.Description, "Level of grays");
                configUI.SetPropertyControlValue(PropertyNames.ClrAngle, ControlInfoPropertyNames.DisplayName, "Color Angle");
                configUI.SetPropertyControlValue(PropertyNames.Zoom, ControlInfoPropertyNames.DisplayName, "Zoom");

                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.DisplayName, "Transparency mode");

                PropertyControlInfo alphaControl = configUI.FindControlForPropertyName(PropertyNames.Alpha);
                alphaControl.SetValueDisplayName(AlphaOptions.AlphaOptionsNone, "None");
                alphaControl.SetValueDisplayName(AlphaOptions.AlphaOptionsDark1, "Darken 1");
                alphaControl.SetValueDisplayName(AlphaOptions.AlphaOptionsDark2, "Darken 2");
                alphaControl.SetValueDisplayName(AlphaOptions.AlphaOptionsLight1, "Lighten 1");
                alphaControl.SetValueDisplayName(AlphaOptions.AlphaOptionsLight2, "Lighten 2");
            }

            // Shows the colour angle as a dial whose up/down arrows step by one degree.
            configUI.SetPropertyControlType(PropertyNames.ClrAngle, PropertyControlType.AngleChooser);
            configUI.SetPropertyControlValue(PropertyNames.ClrAngle, ControlInfoPropertyNames.UpDownIncrement, 1);

            // Small steps of 1 and 0.1 are set for the zoom slider, and the up/down arrows step by
            // 1.
            configUI.SetPropertyControlValue(PropertyNames.Zoom, ControlInfoPropertyNames.SliderSmallChangeY, 1d);
            configUI.SetPropertyControlValue(PropertyNames.Zoom, ControlInfoPropertyNames.SliderSmallChangeX, 0.1d);
            configUI.SetPropertyControlValue(PropertyNames.Zoom, ControlInfoPropertyNames.SliderShowTickMarks, true);
            configUI.SetPropertyControlValue(PropertyNames.Zoom, ControlInfoPropertyNames.UpDownIncrement, 1);

            return configUI;
        }

        // Variables nécessaires pour stocker la valeur des composants
        private int FactX;// Facteur X
        private int FactY;// Facteur Y
        private int FactW;// Vague
        private int DistLvl;// Niveau de perturbation
        private int DistH;// Facteur de perturbation horizontale
        private int DistV;// Facteur de perturbation verticale
        private bool Centr;// Centré
        private bool GrayLvl;// Niveau de gris
        private double ClrAngle;
        private double Zoom;
        /// <summary>
        /// Holds the AlphaOptions index, where 1 and 2 are the darken modes, 3 and 4 the lighten
        /// modes and 0 fully opaque.
        /// </summary>
        private byte Alpha;// Mode transparent
        
        /// <summary>
        /// Phase multiplier and colour angle in radians, recomputed at the start of every Render
        /// call from the settings and read by Func and FuncG.
        /// </summary>
        private double k;
        private double ang;
        /// <summary>
        /// Stocke les valeurs des composants dans les variables
        /// </summary>
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken,
                                                RenderArgs dstArgs, RenderArgs srcArgs)
        {
            // Copies every dialog value into fields before rendering, so Render and the colour
            // functions never touch the token.
            FactX = newToken.GetProperty<Int32Property>(PropertyNames.FactX).Value;
            FactY = newToken.GetProperty<Int32Property>(PropertyNames.FactY).Value;
            FactW = newToken.GetProperty<Int32Property>(PropertyNames.FactW).Value;
            DistLvl = newToken.GetProperty<Int32Property>(PropertyNames.DistLvl).Value;
            DistH = newToken.GetProperty<Int32Property>(PropertyNames.DistH).Value;
            DistV = newToken.GetProperty<Int32Property>(PropertyNames.DistV).Value;
            Centr = newToken.GetProperty<BooleanProperty>(PropertyNames.Centr).Value;
            GrayLvl = newToken.GetProperty<BooleanProperty>(PropertyNames.GrayLvl).Value;
            ClrAngle = newToken.GetProperty<DoubleProperty>(PropertyNames.ClrAngle).Value;
            Zoom = newToken.GetProperty<DoubleProperty>(PropertyNames.Zoom).Value;
            // The choice value is the enum, so it is unboxed to int before being narrowed to a
            // byte.
            Alpha = (byte)(int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.Alpha).Value;

            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        /// <summary>
        /// Message d'aide dans le dialogue
        /// </summary>
        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            // Add custom help
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            string s_builder = " V"
                + ver.Major + "."
                + ver.Minor + "."
                + ver.Build + "."
                + ver.Revision
                + "\n\n" + StaticDescription + "\n";
            props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + s_builder + "\n" + StaticCopyright;
            
            base.OnCustomizeConfigUIWindowProperties(props);
        }


        /// <summary>
        /// Fonction principale de rendu
        /// </summary>
        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            if (length == 0) return;
            // Renders only the slice of rectangles from startIndex to startIndex + length - 1 that
            // this call was given.
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Render(DstArgs.Surface, SrcArgs.Surface, rois[i]);
            }
        }

        /// <summary>
        /// Calculs des pixels
        /// </summary>
        unsafe private void Render
            (Surface dst, Surface src, Rectangle rect)
        {
            // The bounding box of the selection fixes the centre, so every rectangle in one run
            // shares the same origin.
            Rectangle selection = EnvironmentParameters.GetSelection(src.Bounds)
                .GetBoundsInt();
            // With the default Wave of 0, k is π; each step of 10 adds 1 to the swirl strength
            // used in Func and FuncG.
            k = Math.PI + FactW / 10d;
            ang = ClrAngle * Math.PI / 180d;

            // A positive zoom divides the distances (Zoom 2 gives 0.5, a close-up), while zero or
            // a negative zoom multiplies them (0 gives 1, -2 gives 3), which shows more of the
            // pattern.
            double _zoom = 1;
            if (Zoom > 0)
                _zoom = 1 / Zoom;
            else
                _zoom = 1 - Zoom;
            // DistLvl 100 gives π and DistLvl 200 gives π/2, a tighter wave; DistLvl 0 would give
            // infinity, but the disturbance branch is skipped in that case.
            double distLvl = Math.PI / (DistLvl / 100d);
            double distH = DistH;
            double distV = DistV;
            double factX = FactX / 10d;
            double factY = FactY / 10d;
            // Integer division puts the centre on a whole pixel: a selection from 0 to 101 gives a
            // centre of 50. Unchecked, the origin is the image's top-left corner.
            double cntrX = Centr
                ? (selection.Right - selection.Left) / 2 + selection.Left
                : 0;
            double cntrY = Centr
                ? (selection.Bottom - selection.Top) / 2 + selection.Top
                : 0;

            for (int y = rect.Top; y < rect.Bottom; ++y)
            {
                // Checked once per row, so a cancel stops the work at the next row without
                // finishing the rectangle.
                if (IsCancelRequested)
                    return;
                // Gets a pointer to the first destination pixel of the row; the inner loop then
                // advances it one ColorBgra at a time.
                ColorBgra* dstptr = dst.GetPointAddress(rect.Left, y);
                double dY = _zoom * (y - cntrY);

                for (int x = rect.Left; x < rect.Right; ++x)
                {
                    double dX = _zoom * (x - cntrX);
                    double resX = factX * dX;
                    double resY = factY * dY;
                    // Each disturbance term is truncated to an integer before it is added, so the
                    // bend moves the coordinates in whole units.
                    if (DistLvl > 0)
                    {
                        if (distH != 0)
                            resX += (int)(distH *
                                (Math.Sin((dX + dY / 2) / distLvl)
                                - Math.Cos((dY - dX / 2) / distLvl)));
                        if (distV != 0)
                            resY += (int)(-distV *
                                (Math.Sin((dX + dY / 2) / distLvl)
                                + Math.Cos((dY - dX / 2) / distLvl)));
                    }
                    // The bent offset is turned into polar form: the radius is the length of
                    // (resX, resY) and the angle comes from Atan2, in the range -π to π.
                    if (GrayLvl)
                        *dstptr = FuncG(Math.Sqrt(resX * resX + resY * resY),
                            Math.Atan2(resY, resX));
                    else
                        *dstptr = Func(Math.Sqrt(resX * resX + resY * resY),
                            Math.Atan2(resY, resX));

                    dstptr++;
                }
            }
        }

        /// <summary>
        /// Turns a polar position into a colour: the radius is scaled down by 100 and the angle is
        /// swirled by k, then three sine waves a quarter-turn apart give the blue, green and red
        /// channels.
        /// </summary>
        ColorBgra Func(double r, double t)
        {
            r /= 100d;
            // Example with the default k = π and ang = 0: at r = 0 and t = π/2, t becomes π·1·1 +
            // 0 = π.
            t = Math.Sin(t) * Math.Cos(r) * k + r + ang;
            // Each channel lies between 1 and 255. Red is 128 - 127·sin t, so blue plus red is
            // always 256 before truncation. At t = 0 this gives B = 128, G = 255 and R = 128.
            int B = (int)(128 + 127 * Math.Sin(t));
            int G = (int)(128 + 127 * Math.Sin(Math.PI / 2 + t));
            int R = (int)(128 + 127 * Math.Sin(Math.PI + t));
            int A = 255;
            // Darken modes make darker pixels more opaque. At t = 0 the sum is 511, so A = (768 -
            // 511) / 3 = 85, and mode 2 then cuts it to 0 because it is below 128.
            if (Alpha == 1 || Alpha == 2)
            {
                A = (768 - B - G - R) / 3;
                if (Alpha == 2 && A < 128)
                    A = 0;
            }
            else if (Alpha > 2)
            {
                // Lighten modes use the mean brightness instead. At t = 0 this gives A = 511 / 3 =
                // 170, which mode 4 keeps because it is at least 128.
                A = (B + G + R) / 3;
                if (Alpha == 4 && A < 128)
                    A = 0;
            }
            // The values are already within 1 to 255, so clamping only guards the byte conversion.
            return ColorBgra.FromBgra(
                Int32Util.ClampToByte(B),
                Int32Util.ClampToByte(G),
                Int32Util.ClampToByte(R),
                Int32Util.ClampToByte(A));
        }

        /// <summary>
        /// The same swirl as Func, but a single gray level is written to all three colour channels.
        /// </summary>
        ColorBgra FuncG(double r, double t)
        {
            
            r /= 100d;
            t = Math.Sin(t) * Math.Cos(r) * k + r + ang;
            // sin t and sin(π + t) cancel, so the gray works out to 128 + 127·cos t, the same
            // value as Func's green channel.
            int B = (int)(128 + 127 * (Math.Sin(t)
                + Math.Sin(Math.PI / 2 + t)
                + Math.Sin(Math.PI + t)));
            int A = 255;
            if (Alpha == 1 || Alpha == 2)
            {
                // Darken modes take the inverse of the gray as alpha, and mode 2 zeroes any alpha
                // below 128. For example, a gray of 200 gives 55, which becomes 0.
                A = 255 - B;
                if (Alpha == 2 && A < 128)
                    A = 0;
            }
            else if (Alpha > 2)
            {
                // Lighten modes take the gray itself as alpha, and mode 4 zeroes any gray below
                // 128.
                A = B;
                if (Alpha == 4 && A < 128)
                    A = 0;
            }
            return ColorBgra.FromBgra(
                Int32Util.ClampToByte(B),
                Int32Util.ClampToByte(B),
                Int32Util.ClampToByte(B),
                Int32Util.ClampToByte(A));
        }
    }
}
