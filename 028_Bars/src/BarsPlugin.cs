/*
 * Renders a Paint.NET effect that draws parallel two-colored bars of random length, starting from
 * one edge of the selection. The property collection and config dialog define the settings.
 * OnSetRenderInfo copies them into fields and decides whether a new random seed is needed, and
 * OnRender hands each region of interest to RenderRI. RenderRI rebuilds the whole bar layout for
 * every region from a shared seed value, so each region gets the same bars, and clipping keeps
 * each call inside its own rectangle. Names, labels, description and help text switch between
 * French, Russian and English based on the current UI culture.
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

namespace Bars
{
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Bars")]
    public class BarsPlugin : PropertyBasedEffect
    {
        /// <summary>
        /// Chooses the menu and window name by comparing CICC with the English names of the
        /// cultures; any other value gets the English text.
        /// </summary>
        public static string StaticName
        {
            get
            {
                if (CICC == "French")
                {
                    return "Barres";
                }
                if (CICC == "Russian")
                {
                    return "Полосы";
                }
                return "Bars";
            }
        }

        public static string StaticDescription
        {
            get
            {
                // Unlike StaticName, this switch matches the culture's short Name, so only an
                // exact "fr" or "ru" selects the translated text.
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "Barres aléatoires en deux couleurs.";
                    case "ru":
                        return "Полосы Random bars in two colors.";
                    default:
                        return "Random bars in two colors.";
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
                if (CICC == "Russian")
                {
                    return "Copyright ©MelraRio, 2017\nВсе права защищены.";
                }
                return "Copyright ©2017 by MelraRio\nAll rights reserved.";
            }
        }

        /// <summary>
        /// Loads the embedded Bars.png resource, looked up relative to the BarsPlugin type, and
        /// creates a new Bitmap on each access.
        /// </summary>
        public static Image StaticIcon => new Bitmap(typeof(BarsPlugin), "Bars.png");

        public static string SubmenuName => SubmenuNames.Render;

        /// <summary>
        /// Configurable makes the host show the dialog built by OnCreateConfigUI before rendering.
        /// </summary>
        public BarsPlugin() : base(StaticName, StaticIcon, SubmenuName, EffectFlags.Configurable)
        {
        }

        /// <summary>
        /// The numeric order matters: OnSetRenderInfo casts the chosen value to int, and RenderRI
        /// treats 0 and 1 (Top, Bottom) as vertical bars and 2 and 3 (Left, Right) as horizontal
        /// ones.
        /// </summary>
        public enum ChoiceList
        {
            Top,
            Bottom,
            Left,
            Right,
        }

        /// <summary>
        /// Keys shared by the property collection, the dialog setup and the token reads in
        /// OnSetRenderInfo.
        /// </summary>
        public enum PropertyNames
        {
            Choice,
            Width,
            LengthPC,
            LengthSC,
            Transp,
            Fit,
            Switch,
            Seed
        }

        /// <summary>
        /// Read once when the type is initialized, so all later name and label lookups use the
        /// culture current at that moment.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

        private int iChoice;
        private int iWidth;
        private double iLengthPC;
        private double iLengthSC;
        private int iTransp;
        private bool iFit;
        private bool iSwitch;
        /// <summary>
        /// seed2 holds the Seed value from the previous OnSetRenderInfo call, so that a change can
        /// be detected.
        /// </summary>
        private byte seed;
        private byte seed2;

        /// <summary>
        /// Each rendering thread has its own Rand, and RenderRI replaces it with a generator seeded
        /// from randgen before using it.
        /// </summary>
        [ThreadStatic]
        public static Random Rand = new Random();
        private bool Init;
        /// <summary>
        /// Seed shared by all regions; 0 means a new one must be picked, under randLock, on the
        /// next render.
        /// </summary>
        private int randgen;
        private readonly object randLock = new object();

        protected override PropertyCollection OnCreatePropertyCollection()
        {
            // The width default comes from the current brush width and the transparency default
            // from the primary color's alpha. Both are kept within the property ranges.
            var props = new List<Property>
            {
                StaticListChoiceProperty.CreateForEnum(PropertyNames.Choice, ChoiceList.Bottom, false),
                new Int32Property(PropertyNames.Width, Math.Max(1, Math.Min(200, (int)EnvironmentParameters.BrushWidth)), 1, 200),
                new DoubleProperty(PropertyNames.LengthPC, 50, 0, 100),
                new DoubleProperty(PropertyNames.LengthSC, 50, 0, 100),
                new Int32Property(PropertyNames.Transp, EnvironmentParameters.PrimaryColor.A, 0, 255),
                new BooleanProperty(PropertyNames.Fit, false),
                new BooleanProperty(PropertyNames.Switch, false),
                new Int32Property(PropertyNames.Seed, 0, 0, 255)
            };
            return new PropertyCollection(props);
        }

        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUi = CreateDefaultConfigUI(props);
            // Seed shows as an increment button, so pressing it raises the value and thereby asks
            // for a new random layout.
            configUi.SetPropertyControlType(PropertyNames.Choice, PropertyControlType.RadioButton);
            configUi.SetPropertyControlType(PropertyNames.Seed, PropertyControlType.IncrementButton);
            if (CICC == "French")
            {
                configUi.SetPropertyControlValue(PropertyNames.Choice, ControlInfoPropertyNames.DisplayName, "Choisir le coté de départ");
                PropertyControlInfo choice = configUi.FindControlForPropertyName(PropertyNames.Choice);
                choice.SetValueDisplayName(ChoiceList.Top, "Haut");
                choice.SetValueDisplayName(ChoiceList.Bottom, "Bas");
                choice.SetValueDisplayName(ChoiceList.Right, "Droite");
                choice.SetValueDisplayName(ChoiceList.Left, "Gauche");
                configUi.SetPropertyControlValue(PropertyNames.Width, ControlInfoPropertyNames.DisplayName, "Largeur de la barre");
                configUi.SetPropertyControlValue(PropertyNames.LengthPC, ControlInfoPropertyNames.DisplayName, "Longueur de la barre couleur primaire (en %)");
                configUi.SetPropertyControlValue(PropertyNames.LengthSC, ControlInfoPropertyNames.DisplayName, "Longueur de la barre couleur secondaire (en %)");
                configUi.SetPropertyControlValue(PropertyNames.Transp, ControlInfoPropertyNames.DisplayName, "Transparence");
                configUi.SetPropertyControlValue(PropertyNames.Fit, ControlInfoPropertyNames.Description, "Ajuster la longueur à la sélection");
                configUi.SetPropertyControlValue(PropertyNames.Switch, ControlInfoPropertyNames.Description, "Inverser les couleurs primaire/secondaire");
                configUi.SetPropertyControlValue(PropertyNames.Seed, ControlInfoPropertyNames.ButtonText, "Regénérer");
            }
            else if (CICC == "Russian")
            {
                configUi.SetPropertyControlValue(PropertyNames.Choice, ControlInfoPropertyNames.DisplayName, "Выбор стороны начала полос");
                PropertyControlInfo choice = configUi.FindControlForPropertyName(PropertyNames.Choice);
                choice.SetValueDisplayName(ChoiceList.Top, "Сверху");
                choice.SetValueDisplayName(ChoiceList.Bottom, "Снизу");
                choice.SetValueDisplayName(ChoiceList.Right, "Справа");
                choice.SetValueDisplayName(ChoiceList.Left, "Слева");
                configUi.SetPropertyControlValue(PropertyNames.Width, ControlInfoPropertyNames.DisplayName, "Ширина полос");
                configUi.SetPropertyControlValue(PropertyNames.LengthPC, ControlInfoPropertyNames.DisplayName, "Длина полосы основного цвета, %");
                configUi.SetPropertyControlValue(PropertyNames.LengthSC, ControlInfoPropertyNames.DisplayName, "Длина полосы дополнительного цвета, %");
                configUi.SetPropertyControlValue(PropertyNames.Transp, ControlInfoPropertyNames.DisplayName, "Прозрачность");
                configUi.SetPropertyControlValue(PropertyNames.Fit, ControlInfoPropertyNames.Description, "Уместить длину полос в размер изображения");
                configUi.SetPropertyControlValue(PropertyNames.Switch, ControlInfoPropertyNames.Description, "Инвертировать основной/дополнительный цвета");
                configUi.SetPropertyControlValue(PropertyNames.Seed, ControlInfoPropertyNames.ButtonText, "Перегенерировать");
            }
            else
            {
                configUi.SetPropertyControlValue(PropertyNames.Choice, ControlInfoPropertyNames.DisplayName, "Choose the edge to start from");
                configUi.SetPropertyControlValue(PropertyNames.Width, ControlInfoPropertyNames.DisplayName, "Widthness of the bars");
                configUi.SetPropertyControlValue(PropertyNames.LengthPC, ControlInfoPropertyNames.DisplayName, "Length of the Primary color bar (in %)");
                configUi.SetPropertyControlValue(PropertyNames.LengthSC, ControlInfoPropertyNames.DisplayName, "Length of the Secondary color bar (in %)");
                configUi.SetPropertyControlValue(PropertyNames.Transp, ControlInfoPropertyNames.DisplayName, "Transparency");
                configUi.SetPropertyControlValue(PropertyNames.Fit, ControlInfoPropertyNames.Description, "Fit the length to the size of the image");
                configUi.SetPropertyControlValue(PropertyNames.Switch, ControlInfoPropertyNames.Description, "Invert primary/secondary colors");
                configUi.SetPropertyControlValue(PropertyNames.Seed, ControlInfoPropertyNames.ButtonText, "Reseed");
            }
            // Clearing these display names leaves the checkbox descriptions and the button text as
            // the only visible labels for these controls.
            configUi.SetPropertyControlValue(PropertyNames.Fit, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUi.SetPropertyControlValue(PropertyNames.Switch, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUi.SetPropertyControlValue(PropertyNames.Seed, ControlInfoPropertyNames.DisplayName, string.Empty);
            return configUi;
        }

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            iChoice = (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.Choice).Value;
            iWidth = newToken.GetProperty<Int32Property>(PropertyNames.Width).Value;
            // Percentages are stored as fractions, so 50 becomes 0.5.
            iLengthPC = 0.01 * newToken.GetProperty<DoubleProperty>(PropertyNames.LengthPC).Value;
            iLengthSC = 0.01 * newToken.GetProperty<DoubleProperty>(PropertyNames.LengthSC).Value;
            iTransp = newToken.GetProperty<Int32Property>(PropertyNames.Transp).Value;
            iFit = newToken.GetProperty<BooleanProperty>(PropertyNames.Fit).Value;
            iSwitch = newToken.GetProperty<BooleanProperty>(PropertyNames.Switch).Value;
            seed = (byte)newToken.GetProperty<Int32Property>(PropertyNames.Seed).Value;
            // A changed Seed, for example after pressing the button, clears randgen so RenderRI
            // picks a new layout. With an unchanged Seed, changing other settings keeps the same
            // random sequence.
            if (seed != seed2)
            {
                randgen = 0;
            }
            seed2 = seed;
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
            Init = false;
        }

        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            string versionnum = " V" + (version.Major) + "." + version.Minor + "." + (version.Build) + "." + (version.Revision) + "\n\n" + StaticDescription + "\n";
            props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + versionnum + "\n" + StaticCopyright;

            base.OnCustomizeConfigUIWindowProperties(props);
        }
		
        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            // Each rectangle in the assigned slice is rendered on its own by RenderRI.
            for (int i = startIndex; i < (startIndex + length); i++)
            {
                Rectangle rect = rois[i];
                RenderRI(DstArgs.Surface, SrcArgs.Surface, rect);
            }
        }

        private void RenderRI(Surface dst, Surface src, Rectangle rect)
        {
            var junk = EnvironmentParameters.GetSelection(src.Bounds);
            // Bars are placed relative to the selection's bounding box: xb and yb are its width
            // and height, and xb2 and yb2 are its top-left corner.
            var select = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            int xb = select.Right - select.Left;
            int yb = select.Bottom - select.Top;
            int xb2 = select.Left;
            int yb2 = select.Top;
            int length = 0;
            int numMax = 0;
            // Top and Bottom lay vertical bars across the width, so the bar count comes from the
            // width and the bar length from the height; Left and Right swap the two. For example,
            // a width of 95 with bar width 10 gives 95 / 10 + 1 = 10 bars.
            if (iChoice == 1 || iChoice == 0)
            {
                numMax = (xb / iWidth) + 1;
                length = yb;
            }
            else
            {
                numMax = (yb / iWidth) + 1;
                length = xb;
            }
            // Every call rebuilds Rand from randgen, so every region and thread replays the same
            // sequence and the bars line up across region boundaries.
            if (!Init || randgen == 0)
            {
                var time = new Random();
                lock (randLock)
                {
                    if (randgen == 0)
                    {
                        // The first caller after a reset picks randgen from a fresh time-seeded
                        // Random, bounded by the thread hash XOR the clock ticks. The lock stops
                        // other threads from picking a different value.
                        randgen = time.Next(1 + Math.Abs((Thread.CurrentThread.GetHashCode() ^ (int)(DateTime.Now).Ticks)));
                    }
                }
                Rand = new Random(randgen);
                Init = false;
            }
            ColorBgra primaryColor = EnvironmentParameters.PrimaryColor;
            ColorBgra secondaryColor = EnvironmentParameters.SecondaryColor;
            if (iSwitch)
            {
                secondaryColor = EnvironmentParameters.PrimaryColor;
                primaryColor = EnvironmentParameters.SecondaryColor;
            }
			
            // The Transparency setting replaces the alpha of both colors, so the colors' own alpha
            // values are not used.
            primaryColor.A = (byte)iTransp;
            secondaryColor.A = (byte)iTransp;

            SolidBrush nBrush1 = new SolidBrush(Color.FromArgb(primaryColor.A, primaryColor.R, primaryColor.G, primaryColor.B));
            Pen nPen = new Pen(nBrush1, iWidth);
            SolidBrush nBrush2 = new SolidBrush(Color.FromArgb(secondaryColor.A, secondaryColor.R, secondaryColor.G, secondaryColor.B));
            Pen nPen2 = new Pen(nBrush2, iWidth);
            // The arrays hold per-bar values. rand1 is the bar's centre across the bars, rand2a is
            // where the primary part ends, and rand2b is where the secondary part ends; both ends
            // are measured from the start edge.
            int[] rand1 = new int[numMax + 1];
            int[] rand2a = new int[numMax + 1];
            int[] rand2b = new int[numMax + 1];
            int x, y, px1, py1, px2, py2, u1, i;
            int u2 = 0;
            int u3 = 0;
            int u4 = 0;
            int u5 = 0;
            px1 = 0;
            py1 = 0;
            px2 = 0;
            py2 = 0;
            u1 = 0;
            if (!Init)
            {
                for (i = 0; i < numMax; i++)
                {
                    if (IsCancelRequested) return;
                    // Centres sit half a width in: with width 10 they are 5, 15, 25 and so on.
                    rand1[i] = (int)((i + 0.5) * iWidth);
                    // With a length of 200 and 50 %, the primary part is from 0 to under 100
                    // pixels long.
                    rand2a[i] = (int)(Rand.NextDouble() * length * iLengthPC);
                    // With Fit, the secondary part runs to the far edge and draws no second random
                    // number. Toggling Fit therefore changes the primary lengths of every bar
                    // after the first.
                    if (iFit)
                    {
                        rand2b[i] = length;
                    }
                    else
                    {
                        rand2b[i] = rand2a[i] + (int)(Rand.NextDouble() * length * iLengthSC);
                    }
                }
                Init = false;
            }
            // Copies the source into the region first, so the bars are drawn over the unchanged
            // image.
            for (y = rect.Top; y < rect.Bottom; ++y)
            {
                for (x = rect.Left; x < rect.Right; ++x)
                {
                    dst[x, y] = src[x, y];
                }
            }
            RenderArgs ra = new RenderArgs(dst);
            Graphics gfx = ra.Graphics;
            // Every call draws all bars, but clipping to rect keeps the drawing inside this
            // region.
            gfx.Clip = new Region(rect);
            for (u1 = 0; u1 < numMax; u1++)
            {
                if (IsCancelRequested) return;
                // For each bar, (px1,py1)-(px2,py2) is the primary line from the start edge to
                // rand2a, and (u2,u3)-(u4,u5) is the secondary line from rand2a to rand2b.
                switch (iChoice)
                {
                    case 0: // Top
                        {
                            px1 = rand1[u1] + xb2;
                            px2 = rand1[u1] + xb2;
                            u2 = rand1[u1] + xb2;
                            u4 = rand1[u1] + xb2;
                            py1 = yb2;
                            py2 = rand2a[u1] + yb2;
                            u3 = rand2a[u1] + yb2;
                            u5 = rand2b[u1] + yb2;
                            break;
                        }
                    case 1: // Bottom
                        {
                            px1 = rand1[u1] + xb2;
                            px2 = rand1[u1] + xb2;
                            u2 = rand1[u1] + xb2;
                            u4 = rand1[u1] + xb2;
                            py1 = yb + yb2;
                            // Bottom and Right measure inward from the far edge: with height 200,
                            // top 0 and rand2a 30, the primary line runs from y 200 to y 170.
                            py2 = yb - rand2a[u1] + yb2;
                            u3 = yb - rand2a[u1] + yb2;
                            u5 = yb - rand2b[u1] + yb2;
                            break;
                        }
                    case 2: // Left
                        {
                            py1 = rand1[u1] + yb2;
                            py2 = rand1[u1] + yb2;
                            u3 = rand1[u1] + yb2;
                            u5 = rand1[u1] + yb2;
                            px1 = xb2;
                            px2 = rand2a[u1] + xb2;
                            u2 = rand2a[u1] + xb2;
                            u4 = rand2b[u1] + xb2;
                            break;
                        }
                    case 3: // Right
                        {
                            py1 = rand1[u1] + yb2;
                            py2 = rand1[u1] + yb2;
                            u3 = rand1[u1] + yb2;
                            u5 = rand1[u1] + yb2;
                            px1 = xb + xb2;
                            px2 = xb - rand2a[u1] + xb2;
                            u2 = xb - rand2a[u1] + xb2;
                            u4 = xb - rand2b[u1] + xb2;
                            break;
                        }
                }
                gfx.DrawLine(nPen, px1, py1, px2, py2);
                gfx.DrawLine(nPen2, u2, u3, u4, u5);
            }
            ra.Dispose();
        }
    }
}
