/*
 * Draws a closed parametric rose curve as antialiased GDI+ lines over a copy of the source image,
 * as a configurable Paint.NET render effect. OnCreatePropertyCollection declares the parameters
 * and their defaults, OnCreateConfigUI chooses the control types and localized labels, and
 * OnSetRenderInfo copies the token values into instance fields. OnRender then calls RenderRI once
 * for each region of interest. RenderRI rebuilds every curve point from those fields, scales the
 * points to the selection and strokes the whole polyline with a clip limited to that region.
 * PrimColor is shared state: OnSetRenderInfo sets it, and RenderRI overwrites it while it cycles
 * colours.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.PropertySystem;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using RESOURCES = Rosaces.Resource;


namespace RosacesEffect
{
    public class PluginSupportInfo : IPluginSupportInfo
    {
        public string Author { get { return "MelraRio"; } }

        /// <summary>
        /// Indexes the first attribute found, so the assembly must carry an
        /// AssemblyCopyrightAttribute; with none, the empty array lookup throws.
        /// </summary>
        public string Copyright
        {
            get
            {
                return ((AssemblyCopyrightAttribute)
                    GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            }
        }

        public string DisplayName
        {
            get
            {
                return ((AssemblyProductAttribute)
                    GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
            }
        }

        public System.Version Version { get { return GetType().Assembly.GetName().Version; } }

        /// <summary>
        /// Builds a new Uri object on every read from a fixed string.
        /// </summary>
        public System.Uri WebsiteUri { get { return new System.Uri("http://forums.getpaint.net/index.php?showtopic=8755"); } }

        /// <summary>
        /// Returns pipe-separated search keywords. The case labels match only the exact culture
        /// names "fr" and "ru", so a specific culture such as "fr-FR" falls to the default list.
        /// </summary>
        public string plugin_browser_Keywords
        {
            get{
                switch(System.Globalization.CultureInfo.CurrentUICulture.Name){
                    case "fr":
                        return "rosace|rose|courbe";
                    case "ru":
                        return "ru|Розы|rosace|rose|curve";
                    default:
                        return "rosace|rose|curve";
                }
            }
        }
        /// <summary>
        /// Chooses the text by exact UI culture name, like the keywords; the "ru" branch and the
        /// default return the same English text.
        /// </summary>
        public string plugin_browser_Description
        {
            get{
                switch(System.Globalization.CultureInfo.CurrentUICulture.Name){
                    case "fr":
                        return "Crée de multiple sortes de Rosaces (Roses en anglais). L'utilisation avec la transparence et la superposition de nombreuses lignes de couleurs variables donne des résultats intéressants.";
                    case "ru":
                        return "Create multiple kind of Roses (Rosaces in French). The use with transparency and superimposition of many lines of variable colors gives interesting results.";
                    default:
                        return "Create multiple kind of Roses (Rosaces in French). The use with transparency and superimposition of many lines of variable colors gives interesting results.";
                }
            }
        }
    }

    /// <summary>
    /// Links the effect to the metadata class above, so the host can read author, version and
    /// description for this effect.
    /// </summary>
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Roses")]
    public sealed class RosacesFx : PropertyBasedEffect
    {
        /// <summary>
        /// Read once, when the type is initialized, so a later change of UI culture does not affect
        /// the names chosen from it. The value is the culture's English name, for example "French"
        /// for a neutral culture.
        /// </summary>
        public static string CICC = System.Globalization.CultureInfo.CurrentUICulture.EnglishName;
        public static string StaticName
        {
            get
            {
                // Only the exact English names "French" and "Russian" match; a specific culture
                // reports a longer name such as "French (France)" and gets the default.
                switch (CICC)
                {
                    case "French": return "Rosaces";
                    case "Russian": return "Розы";
                    default: return "Roses";
                }
            }
        }
        /// <summary>
        /// Reads the embedded bitmap through the resource class's ResourceManager on every access.
        /// </summary>
        public static Bitmap StaticImage { get { return RESOURCES.Rosaces; } }
        public static string StaticDescription
        {
            get {
                switch(System.Globalization.CultureInfo.CurrentUICulture.Name){
                    case "fr":
                        return "Crée de multiple sortes de Rosaces (Roses en anglais). L'utilisation avec la transparence et la superposition de nombreuses lignes de couleurs variables donne des résultats intéressants.";
                    case "ru":
                        return "Create multiple kind of Roses (Rosaces in French). The use with transparency and superimposition of many lines of variable colors gives interesting results.";
                    default:
                        return "Create multiple kind of Roses (Rosaces in French). The use with transparency and superimposition of many lines of variable colors gives interesting results.";
                }
            }
        }
        public static string StaticCopyright
        {
            get
            {
                switch (CICC)
                {
                    case "French": return "Copyright ©2017 par MelraRio\nTous droits réservés.";
                    case "Russian": return "Copyright ©MelraRio, 2017\nВсе права защищены.";
                    default: return "Copyright ©2017 by MelraRio\nAll rights reserved.";
                }
            }
        }
        public static string StaticSubMenuName { get { return SubmenuNames.Render; } }

        /// <summary>
        /// EffectFlags.Configurable makes the host show the dialog built from
        /// OnCreatePropertyCollection and OnCreateConfigUI before rendering.
        /// </summary>
        public RosacesFx()
            : base(StaticName, StaticImage, StaticSubMenuName, EffectFlags.Configurable){}

        /// <summary>
        /// Serves as the keys shared by the property collection, the config UI and the token that
        /// OnSetRenderInfo reads.
        /// </summary>
        public enum PropertyNames
        {
            Q,
            A,
            K,
            N,
            Steps,
            Angle,
            Color,
            ColorX,
            Transp,
            BWidth,
            Fit,
            FitBW,
            AntiA
        }

        /// <summary>
        /// Holds the parameters that OnSetRenderInfo copies from the token, which RenderRI later
        /// reads; vAng is in radians, not degrees.
        /// </summary>
        double vA;
        double vK;
        double vAng;
        int vQ;
        int vN;
        int vS;
        /// <summary>
        /// A value of 0 keeps one fixed colour; any other value sets how fast the hue cycles along
        /// the curve (see colorstep in RenderRI).
        /// </summary>
        int vCV;
        bool aa;
        bool fit;
        bool colorvariation;
        bool fitbw;
        /// <summary>
        /// Starts as the chosen colour with AlphaC as alpha, but RenderRI replaces it point by
        /// point when colorvariation is on.
        /// </summary>
        ColorBgra PrimColor;
        int BrushWidth;
        byte AlphaC;

        protected override PropertyCollection OnCreatePropertyCollection()
        {
            // The default colour comes from the primary colour with alpha forced to 255, because
            // the colour property packs RGB only and alpha is edited separately through Transp.
            ColorBgra PC = EnvironmentParameters.PrimaryColor;
            ColorBgra SC = ColorBgra.FromBgra(PC.B, PC.G, PC.R, 255);
            List<Property> props = new List<Property>();

            props.Add(new Int32Property(PropertyNames.Q, 5, -400, 400));
            props.Add(new DoubleProperty(PropertyNames.A, 200, -1000, 1000));
            props.Add(new DoubleProperty(PropertyNames.K, 3, -400, 400));
            props.Add(new Int32Property(PropertyNames.N, 400, 1, 10000));
            props.Add(new Int32Property(PropertyNames.Steps, 1, 1, 4000));
            props.Add(new DoubleProperty(PropertyNames.Angle, 0, -180, 180));
            // ToOpaqueInt32 packs the RGB channels into an int, so the allowed range is 0 to
            // 0xffffff.
            props.Add(new Int32Property(PropertyNames.Color, ColorBgra.ToOpaqueInt32(SC), 0, 0xffffff));
            props.Add(new Int32Property(PropertyNames.ColorX, 0, 0, 400));
            // The default transparency is the primary colour's own alpha, so together the Color
            // and Transp properties reproduce it.
            props.Add(new Int32Property(PropertyNames.Transp, (int)EnvironmentParameters.PrimaryColor.A,0,255));
            // Clamps the host brush width into 1..500 so that the default lies inside the
            // property's own range.
            props.Add(new Int32Property(PropertyNames.BWidth, Math.Max(1, Math.Min(500, (int)EnvironmentParameters.BrushWidth)), 1, 500));
            props.Add(new BooleanProperty(PropertyNames.Fit, true));
            props.Add(new BooleanProperty(PropertyNames.FitBW, true));
            props.Add(new BooleanProperty(PropertyNames.AntiA, true));

            return new PropertyCollection(props);
        }

        protected override PaintDotNet.IndirectUI.ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            PaintDotNet.IndirectUI.ControlInfo configUI = CreateDefaultConfigUI(props);

            // The angle chooser edits the Angle value in degrees, between -180 and 180.
            configUI.SetPropertyControlType(PropertyNames.Angle, PaintDotNet.IndirectUI.PropertyControlType.AngleChooser);
            configUI.SetPropertyControlType(PropertyNames.Color, PaintDotNet.IndirectUI.PropertyControlType.ColorWheel);

            // Blanks the display names of the three checkboxes; the label text is set as each
            // one's Description in the culture switch below.
            configUI.SetPropertyControlValue(PropertyNames.AntiA, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "");
            configUI.SetPropertyControlValue(PropertyNames.Fit, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "");
            configUI.SetPropertyControlValue(PropertyNames.FitBW, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "");

            // Chooses the label language from the culture name captured in CICC, with English as
            // the fallback.
            switch (CICC)
            {
                case "French":
                    configUI.SetPropertyControlValue(PropertyNames.Q, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Nombre de boucles");
                    configUI.SetPropertyControlValue(PropertyNames.A, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Rayon");
                    configUI.SetPropertyControlValue(PropertyNames.K, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Courbure");
                    configUI.SetPropertyControlValue(PropertyNames.N, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Quantité de points");
                    configUI.SetPropertyControlValue(PropertyNames.Steps, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Pas entre chaque point");
                    configUI.SetPropertyControlValue(PropertyNames.Angle, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Angle");
                    configUI.SetPropertyControlValue(PropertyNames.Color, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Couleur");
                    configUI.SetPropertyControlValue(PropertyNames.ColorX, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Couleur variable?, 0=couleur de la roue");
                    configUI.SetPropertyControlValue(PropertyNames.Transp, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Transparence");
                    configUI.SetPropertyControlValue(PropertyNames.BWidth, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Epaisseur du trait");
                    configUI.SetPropertyControlValue(PropertyNames.AntiA, PaintDotNet.IndirectUI.ControlInfoPropertyNames.Description, "Anti-Aliasing");
                    configUI.SetPropertyControlValue(PropertyNames.Fit, PaintDotNet.IndirectUI.ControlInfoPropertyNames.Description, "Ajuster la taille à la sélection");
                    configUI.SetPropertyControlValue(PropertyNames.FitBW, PaintDotNet.IndirectUI.ControlInfoPropertyNames.Description, "Inclure l'épaisseur du trait pour ajuster la taille");
                    break;
                case "Russian":
                    configUI.SetPropertyControlValue(PropertyNames.Q, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Количество петель");
                    configUI.SetPropertyControlValue(PropertyNames.A, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Радиус");
                    configUI.SetPropertyControlValue(PropertyNames.K, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Кривизна");
                    configUI.SetPropertyControlValue(PropertyNames.N, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Количество вершин");
                    configUI.SetPropertyControlValue(PropertyNames.Steps, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Интервал");
                    configUI.SetPropertyControlValue(PropertyNames.Angle, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Угол");
                    configUI.SetPropertyControlValue(PropertyNames.Color, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Цвет");
                    configUI.SetPropertyControlValue(PropertyNames.ColorX, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Переменный цвет?, 0=цвет из цветового диска");
                    configUI.SetPropertyControlValue(PropertyNames.Transp, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Прозрачность");
                    configUI.SetPropertyControlValue(PropertyNames.BWidth, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Ширина линии");
                    configUI.SetPropertyControlValue(PropertyNames.AntiA, PaintDotNet.IndirectUI.ControlInfoPropertyNames.Description, "Сглаживание");
                    configUI.SetPropertyControlValue(PropertyNames.Fit, PaintDotNet.IndirectUI.ControlInfoPropertyNames.Description, "Уместить в вид");
                    configUI.SetPropertyControlValue(PropertyNames.FitBW, PaintDotNet.IndirectUI.ControlInfoPropertyNames.Description, "Уместить в вид с учетом ширины линии");
                    break;
                default:
                    configUI.SetPropertyControlValue(PropertyNames.Q, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Number of loops");
                    configUI.SetPropertyControlValue(PropertyNames.A, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Radius");
                    configUI.SetPropertyControlValue(PropertyNames.K, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Curvature");
                    configUI.SetPropertyControlValue(PropertyNames.N, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Quantity of vertex");
                    configUI.SetPropertyControlValue(PropertyNames.Steps, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Steps");
                    configUI.SetPropertyControlValue(PropertyNames.Angle, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Angle");
                    configUI.SetPropertyControlValue(PropertyNames.Color, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Color");
                    configUI.SetPropertyControlValue(PropertyNames.ColorX, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Variable Color?, 0=fixed color from the wheel");
                    configUI.SetPropertyControlValue(PropertyNames.Transp, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Transparency");
                    configUI.SetPropertyControlValue(PropertyNames.BWidth, PaintDotNet.IndirectUI.ControlInfoPropertyNames.DisplayName, "Brush width");
                    configUI.SetPropertyControlValue(PropertyNames.AntiA, PaintDotNet.IndirectUI.ControlInfoPropertyNames.Description, "Anti-Aliasing");
                    configUI.SetPropertyControlValue(PropertyNames.Fit, PaintDotNet.IndirectUI.ControlInfoPropertyNames.Description, "Fit the image size");
                    configUI.SetPropertyControlValue(PropertyNames.FitBW, PaintDotNet.IndirectUI.ControlInfoPropertyNames.Description, "Take care of the brushwidth to fit the image size");
                    break;
            }
            return configUI;
        }

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            // Copies every token value into fields, which RenderRI later reads, so that rendering
            // does not query the token for each region.
            vQ = newToken.GetProperty<Int32Property>(PropertyNames.Q).Value ;
            vA = newToken.GetProperty<DoubleProperty>(PropertyNames.A).Value ;
            vK = newToken.GetProperty<DoubleProperty>(PropertyNames.K).Value ;
            // Converts degrees to radians and flips the sign; for example 90 becomes -π/2, which
            // is then added as a phase to both terms of the curve.
            vAng = newToken.GetProperty<DoubleProperty>(PropertyNames.Angle).Value * Math.PI / -180d;
            vN = newToken.GetProperty<Int32Property>(PropertyNames.N).Value ;
            vS = newToken.GetProperty<Int32Property>(PropertyNames.Steps).Value ;
            // FromOpaqueInt32 yields a colour with alpha 255; that alpha is replaced by AlphaC a
            // few lines below.
            PrimColor = ColorBgra.FromOpaqueInt32(newToken.GetProperty<Int32Property>(PropertyNames.Color).Value);
            vCV = newToken.GetProperty<Int32Property>(PropertyNames.ColorX).Value;
            BrushWidth = newToken.GetProperty<Int32Property>(PropertyNames.BWidth).Value;
            AlphaC =(byte)newToken.GetProperty<Int32Property>(PropertyNames.Transp).Value ;
            aa = newToken.GetProperty<BooleanProperty>(PropertyNames.AntiA).Value ;
            fit = newToken.GetProperty<BooleanProperty>(PropertyNames.Fit).Value ;
            fitbw = newToken.GetProperty<BooleanProperty>(PropertyNames.FitBW).Value ;
            // Any nonzero ColorX turns on hue cycling.
            colorvariation = vCV != 0;
            PrimColor.A = AlphaC;
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            props[PaintDotNet.IndirectUI.ControlInfoPropertyNames.WindowHelpContentType].Value = PaintDotNet.IndirectUI.WindowHelpContentType.PlainText;
            System.Version v = Assembly.GetExecutingAssembly().GetName().Version;
            string text = " V" + v.Major + "." + v.Minor + "." + v.Build + "." + v.Revision + "\n\n" + StaticDescription + "\n";
            props[PaintDotNet.IndirectUI.ControlInfoPropertyNames.WindowTitle].Value = StaticName;
            props[PaintDotNet.IndirectUI.ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + text + "\n" + StaticCopyright;

            base.OnCustomizeConfigUIWindowProperties(props);

        }

        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {

            // Holds a lock on the destination Graphics object, so calls to OnRender holding that
            // same lock run one at a time.
            lock (DstArgs.Graphics)
            {
                // Processes the regions from startIndex through startIndex + length - 1 of the
                // shared array.
                for (int i = startIndex; i < startIndex + length; ++i)
                {
                    Rectangle rect = rois[i];
                    RenderRI(DstArgs.Surface, SrcArgs.Surface, rect);
                }
            }
        }

        /// <summary>
        /// Maps a phase to a colour with three sine waves offset by 0, π/2 and π for blue, green
        /// and red, each in 1..255. For example, t = 0 gives B=128, G=255, R=128.
        /// </summary>
        ColorBgra Func(double t)
        {
            return ColorBgra.FromBgr(Int32Util.ClampToByte((int)(128 + 127 * Math.Sin(    t))),
                                      Int32Util.ClampToByte((int)(128 + 127 * Math.Sin(Math.PI / 2.0 + t))),
                                      Int32Util.ClampToByte((int)(128 + 127 * Math.Sin(Math.PI + t))));
        }

        /// <summary>
        /// Renders one region. It recomputes all vN curve points, copies the source pixels into the
        /// region, optionally scales the points to fit the selection, and strokes the closed
        /// polyline with a clip limited to the region. Each call therefore draws the whole curve,
        /// but only the pixels inside rect change.
        /// </summary>
        private void RenderRI(Surface dst, Surface src, Rectangle rect)
        {
            EnvironmentParameters.GetSelection(src.Bounds);
            // The curve is centred and scaled on the selection bounds, not on rect, so that all
            // regions draw the same figure.
            Rectangle boundsInt = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            // The span is taken one less than the pixel count so that offset + width stays inside
            // the bounds; for example, Left 0 and Right 800 give width 799 and centre 399.5.
            long width = boundsInt.Right - boundsInt.Left-1;
            long height = boundsInt.Bottom - boundsInt.Top-1;
            int offsetX = boundsInt.Left;
            int offsetY = boundsInt.Top;
            // Shrinks the fit area by the pen width and shifts it by half that width, so that
            // round caps at the extremes stay inside; with width 10 the area loses 10 pixels and
            // the origin moves by 5.
            if(fitbw){
                width -= BrushWidth;
                height -= BrushWidth;
                offsetX += BrushWidth/2;
                offsetY += BrushWidth/2;
            }
            double halfWidth = width / 2.0;
            double halfHeight = height / 2.0;
            var brush1 = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(PrimColor.A, PrimColor.R, PrimColor.G, PrimColor.B));
            System.Drawing.Pen pen = new Pen(brush1, BrushWidth);
            pen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            pen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            double[] x = new double[vN + 2];
            double[] y = new double[vN + 2];
            // Places vN points over one turn of the parameter; Steps multiplies the angle, so
            // Steps 3 sweeps three turns with the same number of points.
            double Step = 2 * Math.PI / vN ;
            float x0, y0, xi, yi;
            float xP, yP;
            double q1 = 0;
            // Uses A/Q as the radius scale, or A itself when Q is 0, which would otherwise divide
            // by zero. For example, A=200 and Q=5 give 40.
            double RadiusScale = vQ != 0 ? vA / vQ : vA;
            // The maximum extents start at 1 rather than 0, so the fit ratios below never divide
            // by zero, even for a curve that collapses to the origin.
            double mwx = 1;
            double mwy = 1;
            double XRatio = 1;
            double YRatio = 1 ;

            for (int i = 0; i < vN; i++)
            {
                // Returning here, before the copy loop, leaves this region unwritten.
                if (IsCancelRequested)
                    return;
                q1 = i * Step * vS;
                // Combines a circle of radius (Q-1) with a second term of weight K turning (Q-1)
                // times as fast, in the opposite direction in y. With Q=5, K=3, A=200 and angle 0,
                // point 0 is (40·(4+3), 0) = (280, 0).
                x[i] = (RadiusScale * ((vQ - 1) * Math.Cos(vAng + q1) + vK * Math.Cos(vAng + (vQ - 1) * q1)));
                y[i] = (RadiusScale * ((vQ - 1) * Math.Sin(vAng + q1) - vK * Math.Sin(vAng + (vQ - 1) * q1)));
                if (fit)
                {
                    if (Math.Abs(x[i]) > mwx) { mwx = Math.Abs(x[i]); }
                    if (Math.Abs(y[i]) > mwy) { mwy = Math.Abs(y[i]); }
                }
            }

            // Copies the source into the region first, so the lines are drawn over the original
            // image rather than over an earlier result.
            for (int py = rect.Top; py < rect.Bottom; py++)
            {
                for (int px = rect.Left; px < rect.Right; px++)
                {
                    dst[px, py] = src[px, py];
                }
            }

            // Uses the smaller of the two ratios on both axes, so the curve keeps its proportions
            // and fits the tighter dimension; without fit, both ratios stay 1 and the raw
            // coordinates are used as pixels around the centre.
            if (fit)
            {
                XRatio = halfWidth / mwx;
                YRatio = halfHeight / mwy;
                if (XRatio < YRatio)
                {
                    YRatio = XRatio;
                }
                else
                {
                    XRatio = YRatio;
                }
            }

            // Wraps dst to obtain a GDI+ Graphics for drawing; it is disposed after the closing
            // segment.
            RenderArgs ra = new RenderArgs(dst);
            System.Drawing.Graphics dstg = ra.Graphics ;
            if (aa) { dstg.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias; }
            else  { dstg.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None; }

            // The clip keeps each line from touching pixels outside this region, which the calls
            // for the other regions write.
            dstg.Clip = new Region(rect);

            int j = 0;
            double colorvar = j;
            // Advances the colour phase by this amount per point; with N=400, Steps=1 and
            // ColorX=1, the phase covers 2π once around the curve, and ColorX=2 cycles twice.
            double colorstep = Step * vS * vCV;
            if (colorvariation)
            {
                colorvar = j * colorstep;
                PrimColor = Func(colorvar);
                PrimColor.A = AlphaC;
                brush1.Color = System.Drawing.Color.FromArgb(PrimColor.A, PrimColor.R, PrimColor.G, PrimColor.B);
                pen.Brush = brush1;
            }

            // Maps a curve point to a pixel as offset + x·ratio + half size. For example, x=280
            // with ratio 399.5/280 lands at 799, the right edge of an 800-pixel selection that
            // starts at 0.
            x0 = (float)(offsetX + (x[j] * XRatio + halfWidth));
            y0 = (float)(offsetY + (y[j] * YRatio + halfHeight));

            // Draws the vN-1 segments between consecutive points, giving each segment the colour
            // of its end point when colorvariation is on.
            for (int j1 = 1; j1 < vN; j1++)
            {
                if (IsCancelRequested)
                    return;
                if (colorvariation)
                {
                    colorvar = j1 * colorstep;
                    PrimColor = Func(colorvar);
                    PrimColor.A = AlphaC;
                    brush1.Color = System.Drawing.Color.FromArgb(PrimColor.A, PrimColor.R, PrimColor.G, PrimColor.B);
                    pen.Brush = brush1;
                }
                xi = (float)(offsetX + (x[j1] * XRatio + halfWidth));
                yi = (float)(offsetY + (y[j1] * YRatio + halfHeight));
                dstg.DrawLine(pen, x0, y0, xi, yi);
                x0 = xi;
                y0 = yi;
            }

            // Resets to point 0 so that the closing segment uses that point's colour and position.
            j = 0;
            if (colorvariation)
            {
                colorvar = j * colorstep;
                PrimColor = Func(colorvar);
                PrimColor.A = AlphaC;
                brush1.Color = System.Drawing.Color.FromArgb(PrimColor.A, PrimColor.R, PrimColor.G, PrimColor.B);
                pen.Brush = brush1;
            }

            xP = (float)(offsetX + (x[j] * XRatio + halfWidth));
            yP = (float)(offsetY + (y[j] * YRatio + halfHeight));

            // Draws the last segment back to point 0, which closes the figure even when Steps does
            // not bring the curve back to its start.
            dstg.DrawLine(pen,x0,y0,xP,yP);
            ra.Dispose();
        }
    }
}
