/*
 * Draws a chosen number of random straight lines or Bezier curves over the image as a Paint.NET
 * render effect. The property collection and config UI define the options. OnSetRenderInfo copies
 * them into instance fields and clears randgen when the seed value changes, so that a new random
 * seed gets picked. For each rectangle passed to OnRender, RenderRI reseeds Rand from randgen and
 * rebuilds every endpoint, width and color over the selection bounds. It then copies the source
 * tile to the destination and draws all lines clipped to that tile. While randgen holds one value,
 * every tile replays the same draws, so the pieces drawn in separate tiles join into one picture.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System.Threading;
using System.Globalization;

namespace RandLinesEffect
{
    
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Random Lines")]
    public sealed class RandLinesFx : PropertyBasedEffect
    {
        
        //GLOBAL VARIABLES
        const double HSV_UNDEFINED = -999;
        /// <summary>
        /// Filled from the Quantity, Thickness and ThicknessR properties in OnSetRenderInfo and
        /// read by RenderRI. A ThR of 0 gives every line the width Th.
        /// </summary>
        private int Qt, Th, ThR;
        /// <summary>
        /// Filled from Clamp (Cl), Continu (Cnx), AntiA (AA), Alpha (RA) and Curves (Cu) in
        /// OnSetRenderInfo.
        /// </summary>
        private bool Cl, Cnx, AA, RA, Cu;
        /// <summary>
        /// Hold the ColorMode and EndCaps choices as the integer position of the chosen enum
        /// member, so RenderRI compares them with 0-based numbers that follow the order of
        /// ChoiceList and CapsList.
        /// </summary>
        private int CM, EC;
        /// <summary>
        /// seed holds the current Seed property, and seed2 keeps the previous one so
        /// OnSetRenderInfo can tell when the value changed.
        /// </summary>
        private byte seed, seed2;
        
        /// <summary>
        /// Each thread has its own instance. RenderRI assigns it a Random seeded from randgen
        /// before it generates any line data.
        /// </summary>
        [ThreadStatic]
        public static Random Rand = new Random();
        
        /// <summary>
        /// Cleared in OnSetRenderInfo. While it is false, RenderRI reseeds Rand and regenerates all
        /// line data on every call.
        /// </summary>
        private bool Init;
        /// <summary>
        /// Shared seed for all tiles. A value of 0 means none is chosen yet, so the next RenderRI
        /// call picks one.
        /// </summary>
        private int randgen;
        /// <summary>
        /// Guards the first assignment of randgen so that threads rendering tiles at the same time
        /// agree on one seed.
        /// </summary>
        private readonly object randLock = new object();

        //enumerator

        public enum ChoiceList
        {
            /// <summary>
            /// RenderRI tests CM against positions 0 to 6 of this list, so inserting or reordering
            /// members changes which color mode runs.
            /// </summary>
            Primary,
            Secondary,
            RandomPS,
            RandomAll,
            GradPrimR,
            GradSecoR,
            GradBothR
        }

        /// <summary>
        /// RenderRI maps positions 1, 2 and 3 to the GDI+ Round, Triangle and Square line caps.
        /// None (0) leaves the pen's default flat caps.
        /// </summary>
        public enum CapsList
        {
            None,
            Round,
            Triangle,
            Square
        }

        //property names
        public enum PropertyNames
        {
            /// <summary>
            /// These members act as the keys of the properties and of their UI controls. A change
            /// here needs matching changes in OnCreatePropertyCollection, OnCreateConfigUI and
            /// OnSetRenderInfo.
            /// </summary>
            Quantity,
            Thickness,
            ThicknessR,
            ColorMode,
			Alpha,
            Clamp,
			Continu,
			Seed,
			EndCaps,
			Curves,
			AntiA
	}
	
	        //functions
        public double AngleConstrain(double MyAngle)
        {
            // Angles at or above 360 lose whole turns, so 725 becomes 725 - 2*360 = 5. A negative
            // angle gets one 360 added, so -30 becomes 330.
            if (MyAngle >= 360) MyAngle = MyAngle - (Math.Floor(MyAngle / 360) * 360);
            if (MyAngle < 0) MyAngle = MyAngle + 360;
            return MyAngle;
        }

        /// <summary>
        /// Converts a hue in degrees, with saturation and value in 0..1, to a color with the given
        /// alpha, using the six 60-degree hue sectors.
        /// </summary>
        public ColorBgra EvanHSVtoRGB(double H, double S, double V, byte A)
        {
            //Reference: http://en.wikipedia.org/wiki/HSL_and_HSV
            byte tempn;
            // With no saturation or no defined hue, the result is a gray of brightness V. For
            // example, V = 0.4 gives 102 in all three channels.
            if (S == 0 || H == HSV_UNDEFINED)
            {
                tempn = unchecked((byte)(V * 255));
                return ColorBgra.FromBgra(tempn, tempn, tempn, A);
            }

            if (H >= 360) H = AngleConstrain(H);
            double r = V, g = V, b = V;
            // Hq picks the sector and f the position within it. For H = 90, S = 1, V = 1: Hq = 1,
            // f = 0.5 and q = 0.5, so r = 0.5, g = 1, b = 0.
            double Hq = Math.Floor(H / 60);
            double f = H / 60 - Hq;
            double p = V * (1 - S);
            double q = V * (1 - f * S);
            double t = V * (1 - (1 - f) * S);
            if (Hq == 0) { r = V; g = t; b = p; }
            else if (Hq == 1) { r = q; g = V; b = p; }
            else if (Hq == 2) { r = p; g = V; b = t; }
            else if (Hq == 3) { r = p; g = q; b = V; }
            else if (Hq == 4) { r = t; g = p; b = V; }
            else if (Hq == 5) { r = V; g = p; b = q; }
            // Scaling truncates, so 1.0 becomes 255 and 0.5 becomes 127. For the example above,
            // the result is R 127, G 255, B 0.
            int Rn = unchecked((int)(r * 255));
            int Gn = unchecked((int)(g * 255));
            int Bn = unchecked((int)(b * 255));
            // FromBgra takes blue first, so the channels are passed in reverse order.
            return ColorBgra.FromBgra(unchecked((byte)Bn), unchecked((byte)Gn), unchecked((byte)Rn), A);
        }

        /// <summary>
        /// Converts 0..255 channels to a hue in degrees (0 up to 360) plus saturation and value in
        /// 0..1, returned through the ref parameters.
        /// </summary>
        public void EvanRGBtoHSV(int R, int G, int B, ref double outH, ref double outS, ref double outV)
        {
            //Reference: http://en.wikipedia.org/wiki/HSL_and_HSV
            double Rd = ((double)R / 255);       //RGB values = 0 – 255
            double Gd = ((double)G / 255);       //Convert to 0-1.0
            double Bd = ((double)B / 255);
            double max = EvanMax3(Rd, Gd, Bd);
            double min = EvanMin3(Rd, Gd, Bd);
            double dif = max - min;
            outV = max;
            // For black, V and S are 0 and the hue is marked HSV_UNDEFINED, which EvanHSVtoRGB
            // turns back into gray.
            if (max == 0) { outH = HSV_UNDEFINED; outS = 0; return; }     //when V==0, then S=H=undefined
            outS = dif / max;
            // For grays, dif is 0, so S is already 0 and only the hue needs marking as undefined.
            if (max == min) { outH = HSV_UNDEFINED; return; }		     //when S==0
            // Example: R 255, G 0, B 128 gives max 1 and dif 1, so H = (0 - 0.502) * 60 ≈ -30.1,
            // which the wrap below turns into about 329.9.
            if (Rd == max) outH = ((Gd - Bd) / dif) * 60;
            else if (Gd == max) outH = (2 + (Bd - Rd) / dif) * 60;
            else /* Bd == max */ outH = (4 + (Rd - Gd) / dif) * 60;
            // Only the red-maximum branch can go negative, since (Gd - Bd) / dif lies between -1
            // and 1 there.
            if (outH < 0) { outH = outH + 360; }
        }

        /// <summary>
        /// Returns the largest of three values using at most two comparisons.
        /// </summary>
        public double EvanMax3(double x, double y, double z)
        {
            if (x > y)
            {
                if (x > z) return x;
                else return z;
            }
            if (y > z) return y;
            else return z;
        }

        /// <summary>
        /// Returns the smallest of three values using at most two comparisons.
        /// </summary>
        public double EvanMin3(double x, double y, double z)
        {
            if (x < y)
            {
                if (x < z) return x;
                else return z;
            }
            if (y < z) return y;
            else return z;
        }
    
        /// <summary>
        /// Menu name and window title. The language is chosen by matching CICC, the UI culture's
        /// English name, exactly against "French" and "Russian", with English for any other value.
        /// </summary>
        public static string StaticName
        {
            get
            {
                if (CICC == "French") return "Lignes aléatoires";
                else if (CICC == "Russian") return "Случайные линии";
                else return "Random Lines";
            }
        }
        
        public static string StaticDescription
        {
            get
            {
                // The description switches on the culture's short name ("fr", "ru") rather than on
                // CICC.
                switch (System.Globalization.CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
						return "Générateur de lignes droites ou courbes aléatoire. L'utilisation avec la transparence et la superposition de nombreuses lignes de couleurs variables donne des résultats intéressants.";
                    case "ru":
						return "Generator of random straight lines or bezier curves. The use with transparency and superimposition of many lines of variable colors gives interesting results.";
                    default:
						return "Generator of random straight lines or bezier curves. The use with transparency and superimposition of many lines of variable colors gives interesting results.";
                }
            }
		}
		
        public static string StaticCopyright
        {
            get
            {
                if (CICC == "French") return "Copyright ©2017 par MelraRio\nTous droits réservés.";
                else if (CICC == "Russian") return "Copyright ©MelraRio, 2017\nВсе права защищены.";
                else return "Copyright ©2017 by MelraRio\nAll rights reserved.";
            }
        }

        /// <summary>
        /// Icon shown next to the menu entry, loaded from the embedded resources.
        /// </summary>
        public static Bitmap StaticImage
        {
            get
            {
                return RandLines.Resource.RandLines;
            }
        }
        
        /// <summary>
        /// Places the effect in the host's Render submenu.
        /// </summary>
        public static string StaticSubMenuName
        {
            get
            {
                return SubmenuNames.Render;
            }
        }

        /// <summary>
        /// As a static field initializer, this is read once when the class is first used, and later
        /// language changes are not seen.
        /// </summary>
        public static String CICC = System.Globalization.CultureInfo.CurrentUICulture.EnglishName;

        /// <summary>
        /// Passes the name, icon and submenu to the host. Configurable makes it open the dialog
        /// built by OnCreateConfigUI before rendering.
        /// </summary>
        public RandLinesFx()
            : base(StaticName, StaticImage, StaticSubMenuName, EffectFlags.Configurable)
        {

        }


        /// <summary>
        /// Each option gets a default, a minimum and a maximum. For example, Quantity defaults to
        /// 25 within 1..1000, and Thickness to 3 within 1..100.
        /// </summary>
        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();
	    
            props.Add(new Int32Property(PropertyNames.Quantity, 25, 1, 1000));
		    props.Add(new Int32Property(PropertyNames.Thickness, 3, 1, 100));
            props.Add(new Int32Property(PropertyNames.ThicknessR, 0, 0, 100));
            props.Add(StaticListChoiceProperty.CreateForEnum<ChoiceList>(PropertyNames.ColorMode, ChoiceList.Primary, false));
		    props.Add(new BooleanProperty(PropertyNames.Alpha, false));
            props.Add(new BooleanProperty(PropertyNames.Clamp, true));
		    props.Add(new BooleanProperty(PropertyNames.Continu, false));
            props.Add(StaticListChoiceProperty.CreateForEnum<CapsList>(PropertyNames.EndCaps, CapsList.Round, false));
            props.Add(new BooleanProperty(PropertyNames.AntiA, true));
            props.Add(new BooleanProperty(PropertyNames.Curves, false));
            // The 0..255 range lets the byte cast in OnSetRenderInfo keep the value intact.
            props.Add(new Int32Property(PropertyNames.Seed, 0, 0, 255));
            
            List<PropertyCollectionRule> propRules = new List<PropertyCollectionRule>();

            // Binds ThicknessR and Thickness as a min/max pair in the dialog. RenderRI also
            // applies Math.Min and Math.Abs, so either order still gives widths between the two.
            propRules.Add(new SoftMutuallyBoundMinMaxRule<int, Int32Property>(PropertyNames.ThicknessR, PropertyNames.Thickness));

            return new PropertyCollection(props, propRules);


        }

        /// <summary>
        /// Starts from the default controls for the properties, then adjusts control types, step
        /// sizes and localized labels.
        /// </summary>
        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);
            // Shows Seed as a button. Each click raises its value, which OnSetRenderInfo treats as
            // a request for a new random layout.
            configUI.SetPropertyControlType(PropertyNames.Seed, PropertyControlType.IncrementButton);
            PropertyControlInfo SelColorMode = configUI.FindControlForPropertyName(PropertyNames.ColorMode);
            PropertyControlInfo SelEnd = configUI.FindControlForPropertyName(PropertyNames.EndCaps);

            // Empty display names let these check boxes stack under the "Options:" heading set on
            // the Alpha control below.
            configUI.SetPropertyControlValue(PropertyNames.Clamp, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Continu, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.AntiA, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Curves, ControlInfoPropertyNames.DisplayName, string.Empty);
            // Spinner and slider step sizes for the numeric options.
            configUI.SetPropertyControlValue(PropertyNames.Quantity, ControlInfoPropertyNames.UpDownIncrement, 10);
            configUI.SetPropertyControlValue(PropertyNames.Quantity, ControlInfoPropertyNames.SliderSmallChange, 3);
            configUI.SetPropertyControlValue(PropertyNames.Quantity, ControlInfoPropertyNames.SliderLargeChange, 1);
            configUI.SetPropertyControlValue(PropertyNames.Thickness, ControlInfoPropertyNames.UpDownIncrement, 5);
            configUI.SetPropertyControlValue(PropertyNames.Thickness, ControlInfoPropertyNames.SliderSmallChange, 1);
            configUI.SetPropertyControlValue(PropertyNames.Thickness, ControlInfoPropertyNames.SliderLargeChange, 1);
            configUI.SetPropertyControlValue(PropertyNames.ThicknessR, ControlInfoPropertyNames.UpDownIncrement, 5);
            configUI.SetPropertyControlValue(PropertyNames.ThicknessR, ControlInfoPropertyNames.SliderSmallChange, 1);
            configUI.SetPropertyControlValue(PropertyNames.ThicknessR, ControlInfoPropertyNames.SliderLargeChange, 1);
			configUI.SetPropertyControlValue(PropertyNames.Seed, ControlInfoPropertyNames.DisplayName, " ");
			configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.DisplayName, "Options:");
			configUI.SetPropertyControlValue(PropertyNames.AntiA, ControlInfoPropertyNames.Description, "Anti-Aliasing");
			
            // Labels and choice names are localized with the same exact CICC match used by
            // StaticName, with English as the fallback.
            if (CICC == "French")
            {
                configUI.SetPropertyControlValue(PropertyNames.Quantity, ControlInfoPropertyNames.DisplayName, "Nombre de lignes");
                configUI.SetPropertyControlValue(PropertyNames.Thickness, ControlInfoPropertyNames.DisplayName, "Epaisseur du trait (max.)");
                configUI.SetPropertyControlValue(PropertyNames.ThicknessR, ControlInfoPropertyNames.DisplayName, "Epaisseur du trait (min.; 0 pour fixe)");
                configUI.SetPropertyControlValue(PropertyNames.ColorMode, ControlInfoPropertyNames.DisplayName, "Mode Couleurs:");
                SelColorMode.SetValueDisplayName(ChoiceList.Primary, "Couleur Primaire");
                SelColorMode.SetValueDisplayName(ChoiceList.Secondary, "Couleur Secondaire");
                SelColorMode.SetValueDisplayName(ChoiceList.RandomPS, "Couleurs Primaire/Secondaire aléatoires");
                SelColorMode.SetValueDisplayName(ChoiceList.RandomAll, "Couleurs aléatoires");
                SelColorMode.SetValueDisplayName(ChoiceList.GradPrimR, "Couleurs Primaire en dégradé aléatoire");
                SelColorMode.SetValueDisplayName(ChoiceList.GradSecoR, "Couleurs Secondaire en dégradé aléatoire");
                SelColorMode.SetValueDisplayName(ChoiceList.GradBothR, "Couleurs Primaire/Secondaire en dégradé aléatoire");

                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.Description, "Canal Alpha aléatoire (transparence)");
                configUI.SetPropertyControlValue(PropertyNames.Clamp, ControlInfoPropertyNames.Description, "Accrocher les lignes sur les bords");
                configUI.SetPropertyControlValue(PropertyNames.Continu, ControlInfoPropertyNames.Description, "Tracer les lignes en continu (attachées)");

                configUI.SetPropertyControlValue(PropertyNames.EndCaps, ControlInfoPropertyNames.DisplayName, "Choisir la forme des bouts de lignes");
                SelEnd.SetValueDisplayName(CapsList.None, "Aucunr");
                SelEnd.SetValueDisplayName(CapsList.Round, "Rond");
                SelEnd.SetValueDisplayName(CapsList.Square, "Carré");

                configUI.SetPropertyControlValue(PropertyNames.Curves, ControlInfoPropertyNames.Description, "Tracer des courbes");
                configUI.SetPropertyControlValue(PropertyNames.Seed, ControlInfoPropertyNames.ButtonText, "Regénérer");
            }
            else if (CICC == "Russian")
            {
                configUI.SetPropertyControlValue(PropertyNames.Quantity, ControlInfoPropertyNames.DisplayName, "Количество линий");
                configUI.SetPropertyControlValue(PropertyNames.Thickness, ControlInfoPropertyNames.DisplayName, "Толщина линий (макс.)");
                configUI.SetPropertyControlValue(PropertyNames.ThicknessR, ControlInfoPropertyNames.DisplayName, "Толщина линий (мин.; 0 - постоянная)");
                configUI.SetPropertyControlValue(PropertyNames.ColorMode, ControlInfoPropertyNames.DisplayName, "Цветовой режим:");
                SelColorMode.SetValueDisplayName(ChoiceList.Primary, "Основной цвет");
                SelColorMode.SetValueDisplayName(ChoiceList.Secondary, "Дополнительный цвет");
                SelColorMode.SetValueDisplayName(ChoiceList.RandomPS, "Случайный основной/дополнительный цвета");
                SelColorMode.SetValueDisplayName(ChoiceList.RandomAll, "Случайные цвета");
                SelColorMode.SetValueDisplayName(ChoiceList.GradPrimR, "Случайный градиент основного цвета");
                SelColorMode.SetValueDisplayName(ChoiceList.GradSecoR, "Случайный градиент дополнительного цвета");
                SelColorMode.SetValueDisplayName(ChoiceList.GradBothR, "Случайный градиент основного/дополнительного цветов");

                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.DisplayName, "Параметры:");
                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.Description, "Случайный альфа-канал (прозрачность)");
                configUI.SetPropertyControlValue(PropertyNames.Clamp, ControlInfoPropertyNames.Description, "Протянуть линии к краям");
                configUI.SetPropertyControlValue(PropertyNames.Continu, ControlInfoPropertyNames.Description, "Непрерывные (связанные) линии");

                configUI.SetPropertyControlValue(PropertyNames.EndCaps, ControlInfoPropertyNames.DisplayName, "Выбор формы концов линий");
                SelEnd.SetValueDisplayName(CapsList.None, "Нет");
                SelEnd.SetValueDisplayName(CapsList.Round, "Круг");
                SelEnd.SetValueDisplayName(CapsList.Square, "Квадрат");
                SelEnd.SetValueDisplayName(CapsList.Triangle, "Треугольник");
            
                configUI.SetPropertyControlValue(PropertyNames.AntiA, ControlInfoPropertyNames.Description, "Сглаживание");
                configUI.SetPropertyControlValue(PropertyNames.Curves, ControlInfoPropertyNames.Description, "Кривые линии");
                configUI.SetPropertyControlValue(PropertyNames.Seed, ControlInfoPropertyNames.ButtonText, "Перегенерировать");
            }
            else
            {
                configUI.SetPropertyControlValue(PropertyNames.Quantity, ControlInfoPropertyNames.DisplayName, "Quantity of lines");
                configUI.SetPropertyControlValue(PropertyNames.Thickness, ControlInfoPropertyNames.DisplayName, "Thickness of the lines (max.)");
                configUI.SetPropertyControlValue(PropertyNames.ThicknessR, ControlInfoPropertyNames.DisplayName, "Thickness of the lines (min.; 0 for fixed)");
                configUI.SetPropertyControlValue(PropertyNames.ColorMode, ControlInfoPropertyNames.DisplayName, "Color mode:");
                SelColorMode.SetValueDisplayName(ChoiceList.Primary, "Primary color");
                SelColorMode.SetValueDisplayName(ChoiceList.Secondary, "Secondary color");
                SelColorMode.SetValueDisplayName(ChoiceList.RandomPS, "Random Primary/Secondary colors");
                SelColorMode.SetValueDisplayName(ChoiceList.RandomAll, "Random colors");
                SelColorMode.SetValueDisplayName(ChoiceList.GradPrimR, "Random Primary color Gradient");
                SelColorMode.SetValueDisplayName(ChoiceList.GradSecoR, "Random Secondary color Gradient");
                SelColorMode.SetValueDisplayName(ChoiceList.GradBothR, "Random Primary/Secondary colors Gradient");

                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.Description, "Random Alpha channel");
                configUI.SetPropertyControlValue(PropertyNames.Clamp, ControlInfoPropertyNames.Description, "Clamp lines to the borders");
                configUI.SetPropertyControlValue(PropertyNames.Continu, ControlInfoPropertyNames.Description, "Continuos (linked) lines");

                configUI.SetPropertyControlValue(PropertyNames.EndCaps, ControlInfoPropertyNames.DisplayName, "Select the ends of the lines");
                
                configUI.SetPropertyControlValue(PropertyNames.Curves, ControlInfoPropertyNames.Description, "Draw curves");
                configUI.SetPropertyControlValue(PropertyNames.Seed, ControlInfoPropertyNames.ButtonText, "Reseed");                
            }

            return configUI;
        }

        /// <summary>
        /// Runs before rendering with each new token. It copies the values into fields so that
        /// render calls read plain fields.
        /// </summary>
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {            
            Qt = newToken.GetProperty<Int32Property>(PropertyNames.Quantity).Value;
            Th = newToken.GetProperty<Int32Property>(PropertyNames.Thickness).Value;
            CM = (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.ColorMode).Value;
            EC = (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.EndCaps).Value;
            ThR = newToken.GetProperty<Int32Property>(PropertyNames.ThicknessR).Value;
            Cl = newToken.GetProperty<BooleanProperty>(PropertyNames.Clamp).Value;
            Cnx = newToken.GetProperty<BooleanProperty>(PropertyNames.Continu).Value;
            RA = newToken.GetProperty<BooleanProperty>(PropertyNames.Alpha).Value;
            AA = newToken.GetProperty<BooleanProperty>(PropertyNames.AntiA).Value;
            Cu = newToken.GetProperty<BooleanProperty>(PropertyNames.Curves).Value;
            // The property range 0..255 fits a byte.
            seed = (byte)newToken.GetProperty<Int32Property>(PropertyNames.Seed).Value;
            // Only a changed seed clears randgen. Changes to other options keep the same randgen,
            // so Rand starts from the same sequence.
            if (seed != seed2) randgen = 0;
            seed2 = seed;
            // Clearing Init makes the next RenderRI call rebuild the line data from the new
            // settings.
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
	    	Init = false;
		}


        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            // Add help button to effect UI
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;            
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            String PlugInV = " V" + version.Major + "." + version.Minor + "." + version.Build + "." + version.Revision + "\n\n" + StaticDescription + "\n";
            props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + PlugInV + "\n" + StaticCopyright;
            
            base.OnCustomizeConfigUIWindowProperties(props);
        }

        /// <summary>
        /// Handles the slice of rectangles from startIndex for length entries, drawing each one on
        /// its own.
        /// </summary>
        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Rectangle rect = rois[i];
                RenderRI(base.DstArgs.Surface, base.SrcArgs.Surface, rect);
            }
        }

        /// <summary>
        /// Rebuilds the full line set for the selection, then copies the source into this one
        /// rectangle and draws the lines clipped to it.
        /// </summary>
        private void RenderRI(Surface dst, Surface src, Rectangle rect)
        {
            EnvironmentParameters.GetSelection(src.Bounds);
            // Lines span the selection's bounding box rather than the tile, so every tile works in
            // the same coordinates.
            Rectangle rect2 = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            int width = rect2.Right - rect2.Left;
            int height = rect2.Bottom - rect2.Top;
            int left = rect2.Left;
            int top = rect2.Top;

            int qt = Qt;

            // With curves, twice as many point pairs are made. Entry k + Qt holds the second
            // control point and the end point of curve k.
            if (Cu) qt = qt + Qt;

            // Reseeding Rand from randgen makes every tile replay identical draws and so compute
            // identical lines.
            if (Init == false || randgen == 0)
            {
                Random RandomInt = new System.Random();

                lock (randLock)
                {
                    // The first caller derives randgen from the thread's hash code XORed with the
                    // clock ticks. The lock stops other threads from choosing a different value
                    // meanwhile.
                    if (randgen == 0) randgen = RandomInt.Next(1 + Math.Abs((Thread.CurrentThread.GetHashCode()) ^ (int)DateTime.Now.Ticks));
                }
                Rand = new System.Random(randgen);

                Init = false;
            }

            ColorBgra primBgra = EnvironmentParameters.PrimaryColor;
            ColorBgra secBgra = EnvironmentParameters.SecondaryColor;
            ColorBgra tempColor = primBgra;

            int Thick=Th;
            SolidBrush MyBrush;
            Pen MyPen;

            // Arrays hold qt + 1 entries, of which the loop below fills the first qt.
            int[] x1arr = new Int32[1 + qt];
            int[] y1arr = new Int32[1 + qt];
            int[] x2arr = new Int32[1 + qt];
            int[] y2arr = new Int32[1 + qt];
            int[] Warr = new Int32[1 + qt];
            ColorBgra[] ColArr = new ColorBgra[1 + qt];
            int i, j;
            int BxX1 = 0;
            int BxY1 = 0;
            int BxX2 = 0;
            int BxY2 = 0;
            int BzX1 = 0;
            int BzY1 = 0;
            int BzX2 = 0;
            int BzY2 = 0;
            int k = 0;
            int pixel = 0;

            byte TempAlpha;
            int temp;
            double hsvH, hsvS, hsvV;

            int Sel1, Sel2;
            int x, y, w, h;
            

            if (Init == false)
            {
                TempAlpha = tempColor.A;
                hsvH = 0;
                hsvS = 0;
                hsvV = 0;
                EvanRGBtoHSV(tempColor.R, tempColor.G, tempColor.B, ref hsvH, ref hsvS, ref hsvV);
                    
                //set rand position of the lines
                for (pixel = 0; pixel < qt; pixel++)
                {
                    Sel1 = 0;
                    Sel2 = 0;

                    // Without clamping, Sel1 stays 0 and the start lies anywhere in the box. With
                    // clamping, NextDouble() * 4 is in [0, 4), so Sel1 is 1 to 4, picking the
                    // left, right, top or bottom edge.
                    if (Cl == false) Sel1 = 0;
                    else Sel1 = (int)(1 + (Rand.NextDouble() * 4));

                    // Edge points sit Th pixels outside the box so that line ends reach past the
                    // border. For example, Sel1 = 2 with width 400 and Th 3 gives x = 403.
                    if (Sel1 == 0) { x = (int)(Rand.NextDouble() * width); y = (int)(Rand.NextDouble() * height); }
                    else if (Sel1 == 1) { x = -Th; y = (int)(Rand.NextDouble() * height); }
                    else if (Sel1 == 2) { x = width + Th; y = (int)(Rand.NextDouble() * height); }
                    else if (Sel1 == 3) { y = -Th; x = (int)(Rand.NextDouble() * width); }
                    else { y = height + Th; x = (int)(Rand.NextDouble() * width); }

                        
                    if (Cl == false) Sel2 = 0;
                    else 
                    {
                        // Up to ten tries to put the end on a different edge from the start. If
                        // all ten match, both ends stay on the same edge.
                        for (h = 0; h < 10; h++)
                		{
                                Sel2 = (int)(1 + (Rand.NextDouble() * 4));
                                if (Sel2 != Sel1) break;
                        }
                    }
                            
                    // h, used above as the loop counter, is reused here as the end point's y
                    // coordinate.
                    if (Sel2 == 0) { w = (int)(Rand.NextDouble() * width); h = (int)(Rand.NextDouble() * height); }
                    else if (Sel2 == 1) { w = -Th; h = (int)(Rand.NextDouble() * height); }
                    else if (Sel2 == 2) { w = width + Th; h = (int)(Rand.NextDouble() * height); }
                    else if (Sel2 == 3) { h = -Th; w = (int)(Rand.NextDouble() * width); }
                    else { h = height + Th; w = (int)(Rand.NextDouble() * width); }

                    // Offsets by the selection's left and top to turn box coordinates into image
                    // coordinates.
                    x1arr[pixel] = x + left;
                    x2arr[pixel] = w + left;
                    y1arr[pixel] = y + top;
                    y2arr[pixel] = h + top;
                    Thick = Th;
                    // The width is drawn uniformly between the two thicknesses, inclusive. For
                    // example, Th 10 and ThR 4 give 4 + Next(7), which is 4 to 10.
                    if (ThR > 0) Thick = Math.Min(Th, ThR) + (Rand.Next(Math.Abs(Th - ThR) + 1));
                    if (Thick < 1) Thick = 1;
                    Warr[pixel] = Thick;

                    //set colors for the lines
                    tempColor = primBgra;
                    // Modes follow ChoiceList order. Mode 2 flips between primary and secondary,
                    // and mode 3 draws each channel from Rand.Next(255), which is 0 to 254, while
                    // keeping the primary alpha.
                    if (CM == 1) tempColor = secBgra;
                    else if (CM == 2)
                    {
                        if (Rand.NextDouble() > 0.5) tempColor = primBgra;
                        else tempColor = secBgra;
                    }
                    else if (CM == 3) { tempColor = ColorBgra.FromBgra(unchecked((byte)Rand.Next(255)), unchecked((byte)Rand.Next(255)), unchecked((byte)Rand.Next(255)), tempColor.A); }
                    else if (CM == 4 || CM == 5 || CM == 6)
                    {
                        // The gradient modes first pick a base color: primary for 4, secondary for
                        // 5, or either one at random for 6.
                        if (CM == 5) tempColor = secBgra;
                        else if (CM == 6)
                        {
                            if (Rand.NextDouble() > 0.5) tempColor = primBgra;
                            else tempColor = secBgra;
                        }

                        // The base color's alpha is kept through the HSV round trip.
                        TempAlpha = tempColor.A;
                        hsvH = 0;
                        hsvS = 0;
                        hsvV = 0;
                        EvanRGBtoHSV(tempColor.R, tempColor.G, tempColor.B, ref hsvH, ref hsvS, ref hsvV);
                        

                        // temp is 0..199. Up to 100, saturation is full and brightness is temp, so
                        // 40 gives a dark shade. Above 100, brightness is full and saturation is
                        // temp - 100, so 150 gives a paler tint. A gray base has an undefined hue
                        // and stays gray.
                        temp = Rand.Next(200);
                        if (temp <= 100)
                        {
                            hsvS = 100;
                            hsvV = temp;
                        }
                        else
                        {
                            hsvV = 100;
                            hsvS = temp - 100;
                        }
                        tempColor = EvanHSVtoRGB(hsvH, hsvS/100, hsvV/100, TempAlpha);
                            
                    }
                    // A random alpha of 0 to 254 replaces the alpha from every color mode.
                    if (RA)
                        tempColor.A = unchecked((byte)Rand.Next(255));

                    ColArr[pixel] = tempColor; 
                }

                Init = false;
            }

            // The source tile is copied to the destination first, since the lines are painted over
            // the destination.
            for (i = rect.Top; i < rect.Bottom; ++i)
            {
                for (j = rect.Left; j < rect.Right; ++j)
                {
                    dst[j, i] = src[j, i];
                }
            }

            // Wraps the destination surface in a GDI+ Graphics so the lines can be drawn with
            // pens.
            RenderArgs ra = new RenderArgs(dst);
            System.Drawing.Graphics g=ra.Graphics;
            if (AA) g.SmoothingMode = SmoothingMode.AntiAlias;
            else g.SmoothingMode = SmoothingMode.None;
            
            // Clipping keeps this call inside its own rectangle, while other calls draw the
            // remaining parts of the same lines.
            g.Clip = new Region(rect);

            // Back to Qt shapes. With curves, their second halves are read through the k + Qt
            // offset.
            qt = Qt;

            for (k = 0; k < qt; k++)
            {

				BxX1 = x1arr[k];
				BxY1 = y1arr[k];
				BxX2 = x2arr[k];
				BxY2 = y2arr[k];            

				if (Cu == true)
				{
					// The second half supplies the curve's second control point (Bz1) and end
					// point (Bz2).
					BzX1 = x1arr[k + Qt];
					BzY1 = y1arr[k + Qt];
					BzX2 = x2arr[k + Qt];
					BzY2 = y2arr[k + Qt];
				}

				// In continuous mode, each shape after the first starts where the previous one
				// ended. For a curve, that end is entry k - 1 + Qt.
				if (k > 0)
					if (Cnx == true)
					{
						if (Cu == true)
						{
							BxX1 = x2arr[k + Qt - 1];
							BxY1 = y2arr[k + Qt - 1];
						}
						else
						{
							BxX1 = x2arr[k - 1];
							BxY1 = y2arr[k - 1];
						}
					}

				// Each line gets its own brush and pen with the line's color and width.
				// Color.FromArgb takes alpha, red, green and blue in that order.
				MyBrush = new SolidBrush(System.Drawing.Color.FromArgb(ColArr[k].A, ColArr[k].R, ColArr[k].G, ColArr[k].B));
				MyPen = new Pen(MyBrush, Warr[k]);

				// EC 0 (None) matches no case, so the pen keeps its default caps.
				switch (EC)
				{
				case 1:
					{
						MyPen.StartCap = LineCap.Round;
						MyPen.EndCap = LineCap.Round;
						break;
					}
				case 2:
					{
						MyPen.StartCap = LineCap.Triangle;
						MyPen.EndCap = LineCap.Triangle;
						break;
					}
				case 3:
					{
						MyPen.StartCap = LineCap.Square;
						MyPen.EndCap = LineCap.Square;
						break;
					}
				}

				if (Cu)
				{
					// DrawBezier takes the start, two control points and the end, so Bx1 is the
					// start, Bx2 and Bz1 are the controls, and Bz2 is the end.
					g.DrawBezier(MyPen, (float)BxX1, (float)BxY1, (float)BxX2, (float)BxY2, (float)BzX1, (float)BzY1, (float)BzX2, (float)BzY2); //Curves
				}
				else
				{
					g.DrawLine(MyPen, BxX1, BxY1, BxX2, BxY2); //Straight lines only							
				}				
			}
            // Releases the RenderArgs created for drawing on the destination.
            ra.Dispose();
        }        
    }
}
