/*
 * Defines a configurable image effect for Paint.NET that fills the selection with a procedural
 * texture. The effect's thirteen settings are declared with localized labels and read into fields
 * before rendering. For each tile, Render works out shared working fields (step sizes, distortion,
 * variation, moire, wave, angle) and then computes every pixel. For each pixel it calls calc,
 * which runs UV, a stepwise integration of two coupled values built from h, f, g and diff. Those
 * helpers read the working fields, so they are valid only after Render has set them for the
 * current call. PluginSupportInfo supplies the plugin metadata.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using System.Globalization;
using PaintDotNet.PropertySystem;



namespace AnimalEffect{
    public class PluginSupportInfo : IPluginSupportInfo{

        public string Author{
            get
            {
                return "MelraRio";
            }
        }
        
        public string Copyright{
            get{
                // Takes element [0] of the attribute array, so the assembly must carry an
                // AssemblyCopyrightAttribute or this getter throws.
                return ((AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            }
        }

        public string DisplayName{
                get
                {
                    return ((AssemblyProductAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
            }
        }

        public Version Version{
                get
                {
                     return GetType().Assembly.GetName().Version;
            }
        }

        public Uri WebsiteUri{
            get{
                return new Uri("http://forums.getpaint.net/index.php?showtopic=111683");
            }
        }

        
        public string plugin_browser_Keywords
        {
            get
            {

                // Matches only the exact culture names "fr" and "ru"; a region-specific name such
                // as "fr-FR" does not match either case and gets the English keywords.
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "animal|texture|chair|peau|fractale";
                        
                    case "ru":
                        return "животное|животные|текстура|кожа|фрактал";

                    default:
                        return "animal|texture|flesh|skin|fractal";
                }

            }
        }

        public string plugin_browser_Description
        {
            get
            {

                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "Créer des textures style animal fractale  (chair, peau, cellules).";

                    case "ru":
                        return "Создание фрактальной текстуры покрова животных (кожа, панцирь, ячейки).";

                    default:
                        return "Create Animal fractal texture (flesh, skin, cells?).";

                }
            }
        }
    }
    
    /// <summary>
    /// Ties the metadata class above to this effect and overrides the display name it would
    /// otherwise read from the assembly.
    /// </summary>
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Animal texture")]


	public class AnimalEffectPlugin : PropertyBasedEffect{

        /// <summary>
        /// Chosen by CICC, the English culture name captured once at type load, so only neutral
        /// cultures named exactly "French" or "Russian" get a translated title. StaticDescription,
        /// by contrast, reads the live UI culture name on every call.
        /// </summary>
        public static string StaticName
        {
            get
            {

                if (CICC == "French")
                {
                    return "Texture Animal";
                }
                else if (CICC == "Russian")
                {
                    return "Текстура покрова животных";
                }
                else
                {
                    return "Animal texture";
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
                        return "Créer des textures style animal fractale  (chair, peau, cellules).";

                    case "ru":
                        return "Создание фрактальной текстуры покрова животных (кожа, панцирь, ячейки).";

                    default:
                        return "Create Animal fractal texture (flesh, skin, cells?).";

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

        public static Image StaticIcon
        {
            get
            {
                // Loads the embedded resource "Animal.png", resolved relative to this type's
                // namespace, and creates a new Bitmap on each access.
                return new Bitmap(typeof(AnimalEffectPlugin), "Animal.png");
            }
        }

        public static string SubmenuName
        {
            get
            { 
                
                return "Texture";
            }
        }

        /// <summary>
        /// EffectFlags.Configurable makes the host show the settings dialog built by
        /// OnCreateConfigUI before rendering.
        /// </summary>
        public AnimalEffectPlugin() : base(StaticName, StaticIcon, SubmenuName, EffectFlags.Configurable) {
            
        }



        /// <summary>
        /// Keys linking each property to its control and to the matching field read in
        /// OnSetRenderInfo; the list in OnCreatePropertyCollection sets the order of the controls.
        /// </summary>
        public enum PropertyNames{
			Amount1, 
            Amount2,
            Amount3,
            Amount4,
            Amount5,
            Amount6,
            Amount7,
            Amount8,
            Amount9,
            Amount10,
            Amount11,
            Amount12,
            Amount13
        }


        /// <summary>
        /// Evaluated once when the type is initialized, so a later change of UI culture does not
        /// change the labels chosen from it.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;


        /// <summary>
        /// Its position becomes the byte in Amount3: 0 Normal, 1 Sinus, 2 Difference, 3 Black &amp;
        /// White. diff treats 0 and 3 alike, and Render uses 3 to produce gray output.
        /// </summary>
        public enum Amount3Options
        {
            Amount3Option1,
            Amount3Option2,
            Amount3Option3,
            Amount3Option4,
        }

        /// <summary>
        /// Used inside the sine terms of UV and diff; Render converts the angle to radians with
        /// Math.PI instead.
        /// </summary>
        public  const double PI = 3.141592654;

        /// <summary>
        /// These defaults mirror the property defaults; OnSetRenderInfo overwrites all of them
        /// before any render.
        /// </summary>
        int Amount1 = 50;
        int Amount2 = 50;
        byte Amount3;
        int Amount4 = 50;
        int Amount5 = 6;
        int Amount6 = 90;
        double Amount7 = 0.0;
        int Amount8 = 200;
        int Amount9 = 500;
        int Amount10 = 1;
        double Amount11 = 0.0;
        double Amount12 = 1.0;
        double Amount13 = 2.0;
 
        /// <summary>
        /// Working values recomputed at the start of every Render call and read by h, f, g, diff
        /// and UV, so those helpers depend on Render having run first.
        /// </summary>
        double pax;
        double pay;
        double pat;
        double distortion;
        double variation;
        double moire;
        double wave;
        double ang;
        double K;
    


		/// <summary>
		/// The ranges carry invariants the renderer relies on: Amount1 and Amount4 are at least 1,
		/// so the step and the divisor for alpha are never zero, and Amount5 stays within 0..20,
		/// matching the 21 entries of the distortion table in Render.
		/// </summary>
		protected override PropertyCollection OnCreatePropertyCollection(){
            List<Property> props = new List<Property>();
                       
            props.Add(new Int32Property(PropertyNames.Amount1, 50, 1, 10000 ));
            props.Add(new Int32Property(PropertyNames.Amount2, 50, 0, 100));
            props.Add(StaticListChoiceProperty.CreateForEnum<Amount3Options>(PropertyNames.Amount3, 0, false));
            props.Add(new Int32Property(PropertyNames.Amount4, 50, 1, 500));
            props.Add(new Int32Property(PropertyNames.Amount5, 6, 0, 20));
            props.Add(new Int32Property(PropertyNames.Amount6, 90, -100, 100));
            props.Add(new DoubleProperty(PropertyNames.Amount7, 0, -180, 180)); 
            props.Add(new Int32Property(PropertyNames.Amount8, 200, 0, 2000));
            props.Add(new Int32Property(PropertyNames.Amount9, 500, 0, 2000));
            props.Add(new Int32Property(PropertyNames.Amount10, 1 , 0, 20));
            props.Add(new DoubleProperty(PropertyNames.Amount11, 0, -5, 5));
            props.Add(new DoubleProperty(PropertyNames.Amount12, 1, -5, 5));
            props.Add(new DoubleProperty(PropertyNames.Amount13, 2, -5, 5));
            
          return new PropertyCollection(props);
		}

		/// <summary>
		/// Starts from the default controls and then relabels them for the culture in CICC.
		/// Amount12 and Amount13 get empty names so they sit under the single three-colour label
		/// given to Amount11.
		/// </summary>
		protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
		{
			ControlInfo ci = CreateDefaultConfigUI(props);


            if (CICC == "French")
            {
                ci.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Pas");
                ci.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Ratio Horizontal/Vertical");
                ci.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Mode Calcul");
                PropertyControlInfo cib3 = ci.FindControlForPropertyName(PropertyNames.Amount3);
                cib3.SetValueDisplayName(Amount3Options.Amount3Option1, "Normal");
                cib3.SetValueDisplayName(Amount3Options.Amount3Option2, "Sinus");
                cib3.SetValueDisplayName(Amount3Options.Amount3Option3, "Difference");
                cib3.SetValueDisplayName(Amount3Options.Amount3Option4, "Noir et Blanc");
                ci.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, "Fréquence");
                ci.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Déformation");
                ci.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, "Variation");
                ci.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.DisplayName, "Angle");
                ci.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.DisplayName, "Moiré");
                ci.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.DisplayName, "Ondulation");
                ci.SetPropertyControlValue(PropertyNames.Amount10, ControlInfoPropertyNames.DisplayName, "Cycles");
                ci.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.DisplayName, "Facteurs couleurs : Rouge / Vert / Bleu");
            }
            else if(CICC == "Russian")
            {
                ci.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Количество шагов");
                ci.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Пропорции (горизонталь/вертикаль)");
                ci.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Метод расчета");
                PropertyControlInfo cib3 = ci.FindControlForPropertyName(PropertyNames.Amount3);
                cib3.SetValueDisplayName(Amount3Options.Amount3Option1, "Нормальный");
                cib3.SetValueDisplayName(Amount3Options.Amount3Option2, "Синус");
                cib3.SetValueDisplayName(Amount3Options.Amount3Option3, "Разница");
                cib3.SetValueDisplayName(Amount3Options.Amount3Option4, "Черно-белый");
                ci.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, "Частота");
                ci.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Деформация");
                ci.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, "Вариация");
                ci.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.DisplayName, "Угол");
                ci.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.DisplayName, "Муар");
                ci.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.DisplayName, "Волнистость");
                ci.SetPropertyControlValue(PropertyNames.Amount10, ControlInfoPropertyNames.DisplayName, "Количество циклов");
                ci.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.DisplayName, "Коэффициент цвета: Красный / Зеленый / Синий");
            }
            else
            {
                ci.SetPropertyControlValue(PropertyNames.Amount1, ControlInfoPropertyNames.DisplayName, "Steps");
                ci.SetPropertyControlValue(PropertyNames.Amount2, ControlInfoPropertyNames.DisplayName, "Ratio Horizontal/Vertical");
                ci.SetPropertyControlValue(PropertyNames.Amount3, ControlInfoPropertyNames.DisplayName, "Calcul mode");
                PropertyControlInfo cib3 = ci.FindControlForPropertyName(PropertyNames.Amount3);
                cib3.SetValueDisplayName(Amount3Options.Amount3Option1, "Normal");
                cib3.SetValueDisplayName(Amount3Options.Amount3Option2, "Sinus");
                cib3.SetValueDisplayName(Amount3Options.Amount3Option3, "Difference");
                cib3.SetValueDisplayName(Amount3Options.Amount3Option4, "Black & White");
                ci.SetPropertyControlValue(PropertyNames.Amount4, ControlInfoPropertyNames.DisplayName, "Frequency");
                ci.SetPropertyControlValue(PropertyNames.Amount5, ControlInfoPropertyNames.DisplayName, "Distortion");
                ci.SetPropertyControlValue(PropertyNames.Amount6, ControlInfoPropertyNames.DisplayName, "Variation");
                ci.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.DisplayName, "Angle");
                ci.SetPropertyControlValue(PropertyNames.Amount8, ControlInfoPropertyNames.DisplayName, "Moire");
                ci.SetPropertyControlValue(PropertyNames.Amount9, ControlInfoPropertyNames.DisplayName, "Wave");
                ci.SetPropertyControlValue(PropertyNames.Amount10, ControlInfoPropertyNames.DisplayName, "Cycles");
                ci.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.DisplayName, "Color factors: Red / Green / Blue");
            }

            // Angle slider settings; the value is shown with one decimal place.
            ci.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.UseExponentialScale, 0.5);
            ci.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.SliderSmallChange, 0.1);
            ci.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.SliderLargeChange, 0.25);
            ci.SetPropertyControlValue(PropertyNames.Amount7, ControlInfoPropertyNames.DecimalPlaces, 1);

            ci.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.UseExponentialScale, 1.0);
            ci.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.SliderSmallChange, 0.5);
            ci.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.SliderLargeChange, 0.1);
            ci.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.DecimalPlaces, 2);

            ci.SetPropertyControlValue(PropertyNames.Amount12, ControlInfoPropertyNames.DisplayName, string.Empty);
            ci.SetPropertyControlValue(PropertyNames.Amount12, ControlInfoPropertyNames.UseExponentialScale, 1.0);
            ci.SetPropertyControlValue(PropertyNames.Amount12, ControlInfoPropertyNames.SliderSmallChange, 0.5);
            ci.SetPropertyControlValue(PropertyNames.Amount12, ControlInfoPropertyNames.SliderLargeChange, 0.1);
            ci.SetPropertyControlValue(PropertyNames.Amount12, ControlInfoPropertyNames.DecimalPlaces, 2);

            ci.SetPropertyControlValue(PropertyNames.Amount13, ControlInfoPropertyNames.DisplayName, string.Empty);
            ci.SetPropertyControlValue(PropertyNames.Amount13, ControlInfoPropertyNames.UseExponentialScale, 1.0);
            ci.SetPropertyControlValue(PropertyNames.Amount13, ControlInfoPropertyNames.SliderSmallChange, 0.5);
            ci.SetPropertyControlValue(PropertyNames.Amount13, ControlInfoPropertyNames.SliderLargeChange, 0.1);
            ci.SetPropertyControlValue(PropertyNames.Amount13, ControlInfoPropertyNames.DecimalPlaces, 2);

            // ColorBgra.FromBgr takes blue, green, red in that order, so Amount11's slider is
            // tinted red, Amount12's green and Amount13's blue, matching the R, G and B channels
            // they drive in Render.
            ci.SetPropertyControlValue(PropertyNames.Amount11, ControlInfoPropertyNames.ControlColors, new ColorBgra[] { ColorBgra.FromBgr(0, 0, 255), ColorBgra.FromBgr(0, 0, 255) });
            ci.SetPropertyControlValue(PropertyNames.Amount12, ControlInfoPropertyNames.ControlColors, new ColorBgra[] { ColorBgra.FromBgr(0, 255, 0), ColorBgra.FromBgr(0, 255, 0) });
            ci.SetPropertyControlValue(PropertyNames.Amount13, ControlInfoPropertyNames.ControlColors, new ColorBgra[] { ColorBgra.FromBgr(255, 0, 0), ColorBgra.FromBgr(255, 0, 0) });
            

            return ci;

		}


		protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs){
			Amount1 = newToken.GetProperty<Int32Property>(PropertyNames.Amount1).Value;
			Amount2 = newToken.GetProperty<Int32Property>(PropertyNames.Amount2).Value;
			// The choice value is a boxed enum; it is unboxed to int and then narrowed to byte,
			// giving 0..3.
			Amount3 = (byte)(int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.Amount3).Value;
			Amount4 = newToken.GetProperty<Int32Property>(PropertyNames.Amount4).Value;
			Amount5 = newToken.GetProperty<Int32Property>(PropertyNames.Amount5).Value;
			Amount6 = newToken.GetProperty<Int32Property>(PropertyNames.Amount6).Value;
			Amount7 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount7).Value;
			Amount8 = newToken.GetProperty<Int32Property>(PropertyNames.Amount8).Value;
            Amount9 = newToken.GetProperty<Int32Property>(PropertyNames.Amount9).Value;
            Amount10 = newToken.GetProperty<Int32Property>(PropertyNames.Amount10).Value;
            Amount11 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount11).Value;
            Amount12 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount12).Value;
            Amount13 = newToken.GetProperty<DoubleProperty>(PropertyNames.Amount13).Value;

            // Called after the fields are filled so the base class keeps its own copy of the
            // token.
            base.OnSetRenderInfo (newToken, dstArgs, srcArgs);
		}

		/// <summary>
		/// Sets the dialog title and a plain-text help page.
		/// </summary>
		protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props){
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
            System.Version v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

            string buildDate = " V" + v.Major + "." + v.Minor + "." + v.Build + "." + v.Revision + "\n\n" + StaticDescription + "\n";

                props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
                props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + buildDate + "\n" + StaticCopyright;
            base.OnCustomizeConfigUIWindowProperties(props);
            
        }
        #region FormRender
        /// <summary>
        /// Each rectangle in rois[startIndex .. startIndex+length-1] is rendered on its own, from
        /// the source surface into the destination.
        /// </summary>
        protected override void OnRender(Rectangle[] rois, int startIndex, int length) {
            if (length == 0) 
                return;
                        for (int i = startIndex; i < startIndex + length; ++i)
                     Render(DstArgs.Surface, SrcArgs.Surface, rois[i]);
        }

        #endregion

        /// <summary>
        /// Shared term used by both f and g. Example: distortion 1, K 0.2, u = v = 1 gives 1 / (1 +
        /// 1 + 0.2) ≈ 0.4545.
        /// </summary>
        double h(double u,double v)
        { return (distortion * u * v) / (1+ u + K * u * u);}

        /// <summary>
        /// Rate for u: variation minus u, minus the shared h term.
        /// </summary>
        double f(double u, double v)
        { return (variation - u - h(u, v));}

        /// <summary>
        /// Rate for v: wave scaled by how far v is from moire, minus the same h term.
        /// </summary>
        double g(double u, double v)
        { return wave * (moire - v) - h(u, v);}

        /// <summary>
        /// Extra growth term whose formula depends on the calculation mode. With distortion 0,
        /// chosen when Amount5 is 0, the term vanishes. Example with distortion 1, x 2, y 3: mode 0
        /// or 3 gives 1·2·3·(1−2) = −6, and mode 2 gives |4−9| = 5.
        /// </summary>
        double diff(double x, double y)
        {
            if (distortion == 0) {
                return 0;
            }
            else if (Amount3 == 0 || Amount3 == 3)
            {
                    return distortion * x * y * (1.0 - x / distortion);
            }

              else if (Amount3 == 1)
            {
                  return distortion * ( 1 +  Math.Sin(ang+ PI *x)+ Math.Sin(ang+ PI * y) );
            }
                else
            {

                return distortion * Math.Abs(x * x - y * y);
            }

        }

        /// <summary>
        /// Integrates u and v from time 0 to t with a fixed step pat. It takes n = floor(t/pat)
        /// full steps, then adds a final partial step of length t − n·pat to each value and returns
        /// their sum. Each pixel's x and y set the starting values through the sine product, and x²
        /// and y² feed diff.
        /// </summary>
        double UV(double t, double x,double y)
        {
             double u, v;
             double X, Y;
            X = x * x;
            Y = y * y;
            u = 1.0 + Math.Sin(ang + PI * x) * Math.Sin(ang + PI * y);
            v = 1.0 + Math.Sin(ang + PI * x) * Math.Sin(ang + PI * y);
            // Example: pat 7 and t 10.5 give n = 1 full step and a remaining 3.5; with t 0, no
            // step is taken and u + v is returned unchanged.
            int n = (int)Math.Floor(t / pat);
            for (int k = 1; k <= n;k++)
            {
                u += pat * (moire * f(u, v) + diff(u, X) + diff(u, Y));
                // Uses the u already updated on the line above, so within each step v sees the new
                // u.
                v += pat * (moire * g(u, v) + diff(v, X) + diff(v, Y));
            }
            return (u + (t - n * pat) * (moire *  f(u, v) + diff(u, X) + diff(u, Y)) + (v + (t - n * pat) * (moire * g(u, v) + diff(v, X) + diff(v, Y))));
        }

        /// <summary>
        /// (0.333333·UV) is taken modulo 256; the double % keeps the sign, so the result lies
        /// strictly between −256 and 256. Example: UV 2 gives about 0.6667.
        /// </summary>
        double calc(double i,double x,double y)
        {
            return (0.333333 * UV(0.5 * i * pat, x, y) % 256);
        }

        /// <summary>
        /// Renders one tile. It first sets the working fields from the current settings, then
        /// computes each pixel's colour from its position relative to the centre of the selection.
        /// </summary>
        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            // Distortion lookup indexed by Amount5, whose 0..20 range matches the 21 entries; the
            // default 6 selects 5.
            double[] dis = new double[21];
            dis[0] = 0.00001;
            dis[1] = 0.001;
            dis[2] = 0.1;
            dis[3] = 0.5;
            dis[4] = 0.75;
            dis[5] = 1;
            dis[6] = 5;
            dis[7] = 15;
            dis[8] = 25;
            dis[9] = 100;
            dis[10] = 250;
            dis[11] = 1000;
            dis[12] = 2500;
            dis[13] = 5000;
            dis[14] = 10000;
            dis[15] = 20000;
            dis[16] = 50000;
            dis[17] = 100000;
            dis[18] = 1000000;
            dis[19] = 10000000;
            dis[20] = 100000000;


            // Amount1 sets the overall step, and Amount2 gives the percentage of it used
            // horizontally, with the rest used vertically. Defaults 50 and 50 give 0.05, split
            // into 0.025 each. At Amount2 100, pay is 0 and every row gets the same Yp.
            double pasFlt = Amount1 / 1000.0;
            pax = pasFlt * (Amount2 / 100.0);
            pay = pasFlt - pax;
            // The Amount9 slider drives both the time step and wave: the default 500 gives pat 7
            // and wave 50.
            pat = 2.0 + Amount9 / 100.0;
            distortion = dis[Amount5];
            variation = Amount6;
            // Degrees to radians: 90 gives π/2.
            ang = Amount7 * Math.PI / 180.0;
            moire = Amount8 / 100.0;
            wave = Amount9 / 10.0;
            K = 0.2;
            double param = Amount4;
            // A channel value becomes alpha·(param + calc) = 128 + alpha·calc, so calc 0 gives
            // 128. With the default param 50, alpha is 2.56, and calc 0.6667 gives about 129.7,
            // which the byte cast truncates to 129.
            double alpha = 128 / param;
            double A;
            double B;
            double C;


            // Coordinates are centred on the selection's middle: x and y are canvas coordinates
            // taken from the tile being rendered, counted here from the selection's corner.
            Rectangle roi = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            // Kept as doubles so that halving an odd size gives a half-pixel centre. Example: a
            // selection starting at 0 and 100 wide maps x 50 to 0.
            double width = roi.Right - roi.Left;
            double height = roi.Bottom - roi.Top;


            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                // Computed once per row because it depends only on y.
                double Yp = pay * (y - roi.Top - height / 2.0);
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    double Xp1 = pax * (x - roi.Left - width / 2.0);
                    
                    A = 0.0;
                    B = 0.0;
                    C = 0.0;
                    // Starts from the source pixel so that its alpha is carried to the
                    // destination; only R, G and B are replaced below.
                    var srcPixelPtr = src[x, y];
                    if (Amount3 == 3)
                    {
                        // The gray mode uses one factor, the mean of the three colour factors. The
                        // defaults 0, 1 and 2 give 1.
                        C = (Amount11 + Amount12 + Amount13) / 3.0;
                        // The loop runs Amount10 + 1 times and each pass assigns A afresh, so the
                        // value written is the one from the last pass, i = Amount10. Example:
                        // Amount10 1 with C 1 calls calc with i 1, so t = 0.5·pat.
                        for (int i = 0; i <= Amount10; i++)
                        {
                            A = alpha * (param + calc(i * C, Xp1, Yp));
                        }
                        srcPixelPtr.R = (byte)A;
                        srcPixelPtr.G = (byte)A;
                        srcPixelPtr.B = (byte)A;
                    }
                    else
                    {
                        // Each channel scales the integration time by its own factor. With the
                        // default red factor 0, the red channel always uses t 0, so it depends
                        // only on the pixel's starting values.
                        for (int i = 0; i <= Amount10; i++)
                        {
                            A = alpha * (param + calc(i * Amount11, Xp1, Yp));
                            B = alpha * (param + calc(i * Amount12, Xp1, Yp));
                            C = alpha * (param + calc(i * Amount13, Xp1, Yp));
                        }
                        srcPixelPtr.R = (byte)A;
                        srcPixelPtr.G = (byte)B;
                        srcPixelPtr.B = (byte)C;
                    }
                    // Writes the finished pixel to the same coordinates in the destination; the
                    // source surface is only read.
                    dst[x, y] = srcPixelPtr;
                }
            }
        }
    }
}
