/*
 * Renders a regular polygon or star outline, centred on the selection's bounding box, as a
 * Paint.NET Render effect over a copy of the source image. OnCreatePropertyCollection defines the
 * settings and OnCreateConfigUI labels them according to the UI culture. OnSetRenderInfo copies
 * the chosen values into private fields, and OnRender hands each region of interest to RenderRI.
 * RenderRI copies the source pixels, computes the vertex and end-point tables, and draws one GDI+
 * line per edge, clipped to that region. PluginSupportInfo supplies the metadata that the
 * attribute on PolygonesFx points to, and localised text is picked by comparing culture names.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Reflection;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.PropertySystem;
using PaintDotNet.IndirectUI;
using Polygones.Properties;

namespace PolygonesEffect
{
    public class PluginSupportInfo : IPluginSupportInfo
    {
        public string Author { get { return "MelraRio"; } }
        /// <summary>
        /// Takes element [0] of the attribute array, so the assembly must carry an
        /// AssemblyCopyrightAttribute or this getter throws.
        /// </summary>
        public string Copyright { get { return ((AssemblyCopyrightAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright; } }
        /// <summary>
        /// Takes element [0] in the same way, so an AssemblyProductAttribute must be present.
        /// </summary>
        public string DisplayName { get { return ((AssemblyProductAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product; } }
        public Version Version { get { return this.GetType().Assembly.GetName().Version; } }
        public Uri WebsiteUri { get { return new Uri("http://forums.getpaint.net/index.php?showtopic=7186"); } }

        public string plugin_browser_Keywords
        {
            get
            {
                // Matches only the exact neutral culture names "fr" and "ru"; a specific culture
                // such as "fr-FR" has a different Name and falls through to the English text.
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr": return "polygone|géométrique|couleur";
                    case "ru": return "многоугольник|звезда|цвет";
                    default: return "polygon|geometric|color";
                }
            }
        }

        public string plugin_browser_Description
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr": return "Dessine des polygones. L'utilisation avec la transparence et la superposition de nombreuses lignes de couleurs variables donne des résultats intéressants.";
                    case "ru": return "Рисование многоугольников. Использование прозрачности и наложения множества линий различных цветов дает интересные результаты.";
                    default: return "Draws polygons. The use with transparency and superimposition of many lines of variable colors gives interesting results.";
                }
            }
        }

    }

    /// <summary>
    /// Links the effect to the PluginSupportInfo type above, so its metadata is reported for this
    /// effect.
    /// </summary>
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Polygones")]
    public sealed class PolygonesFx : PropertyBasedEffect
    {
        /// <summary>
        /// Read once when the type is initialised, so a later UI-culture change is not picked up.
        /// EnglishName is "French" or "Russian" only for the neutral cultures; a specific culture
        /// such as "French (France)" gets the English strings.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;
        /// <summary>
        /// The numeric values are cast to int in OnSetRenderInfo and matched by the switch in
        /// RenderRI. The case order there follows these values, which is why Triangle is 2 and
        /// Square is 3.
        /// </summary>
        public enum CapsList
        {
            None = 0,
            Round = 1,
            Triangle = 2,
            Square = 3
        }
        /// <summary>
        /// The members serve as property keys: the same names build the collection, label the UI
        /// and read values back from the token.
        /// </summary>
        public enum PropertyNames
        {
            Quantity,
            Rotation,
            Stars,
            ColorX,
            Transp,
            BWidth,
            Zoom,
            Clamp,
            EndCaps,
            AntiA
        }

        public static Bitmap StaticImage { get { return Polygones.Resource.Polygones; } }
        public static string StaticDescription
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr": return "Dessine des polygones. L'utilisation avec la transparence et la superposition de nombreuses lignes de couleurs variables donne des résultats intéressants.";
                    case "ru": return "Рисование многоугольников. Использование прозрачности и наложения множества линий различных цветов дает интересные результаты.";
                    default: return "Draws polygons. The use with transparency and superimposition of many lines of variable colors gives interesting results.";
                }
            }
        }
        public static string StaticCopyright
        {
            get
            {
                if (CICC == "French") { return "Copyright © 2018 par MelraRio\nTous droits réservés."; }
                else if (CICC == "Russian") { return "Copyright ©MelraRio, 2018\nВсе права защищены."; }
                else { return "Copyright © 2018 by MelraRio\nAll rights reserved."; }
            }
        }
        public static string StaticName
        {
            get
            {
                if (CICC == "French") { return "Polygones"; }
                else if (CICC == "Russian") { return "Многоугольники"; }
                else { return "Polygons"; }
            }
        }
        public static string StaticSubMenuName { get { return SubmenuNames.Render; } }
        public PolygonesFx() : base(StaticName, StaticImage, StaticSubMenuName, EffectFlags.Configurable)
        {
        }

        /// <summary>
        /// The brush width and alpha defaults come from the host's current tool settings. They are
        /// clamped first so that each default lies inside its property's range.
        /// </summary>
        protected override PropertyCollection OnCreatePropertyCollection()
        {
            int boardRadius0 = (int)EnvironmentParameters.BrushWidth;
            if (boardRadius0 > 500) { boardRadius0 = 500; }
            if (boardRadius0 < 1) { boardRadius0 = 1; }
            int alfa0 = EnvironmentParameters.PrimaryColor.A;
            if (alfa0 > 255) { alfa0 = 255; }
            if (alfa0 < 0) { alfa0 = 0; }
            List<Property> props = new List<Property>();

            // Number of polygon vertices, from 3 to 1000, default 5.
            props.Add(new Int32Property(PropertyNames.Quantity, 5, 3, 1000));
            // Rotation in degrees. The default of 90 is negated in OnSetRenderInfo, which puts the
            // first vertex directly above the centre.
            props.Add(new DoubleProperty(PropertyNames.Rotation, 90d, -180d, 180d));
            // Size as a percentage: 100 makes the radius about half the selection's width or
            // height (see the radius computation in RenderRI).
            props.Add(new DoubleProperty(PropertyNames.Zoom, 100d, 0.01d, 1000d));
            // Vertex step for each line's end point. A value of 1 joins neighbouring vertices,
            // while larger values skip vertices and form stars.
            props.Add(new Int32Property(PropertyNames.Stars, 1, 1, 1000));
            // A value of 0 keeps the primary colour. Any other value turns on per-line colours and
            // scales the hue step between lines.
            props.Add(new Int32Property(PropertyNames.ColorX, 0, 0, 400));
            // Line alpha, defaulting to the primary colour's alpha; it replaces that alpha when
            // drawing.
            props.Add(new Int32Property(PropertyNames.Transp, alfa0, 0, 255));
            props.Add(new Int32Property(PropertyNames.BWidth, boardRadius0, 1, 500));
            props.Add(new BooleanProperty(PropertyNames.Clamp, false));
            // Drop-down built from CapsList, with Round preselected.
            props.Add(StaticListChoiceProperty.CreateForEnum<CapsList>(PropertyNames.EndCaps, CapsList.Round, false));
            props.Add(new BooleanProperty(PropertyNames.AntiA, true));

            return new PropertyCollection(props);
        }

        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);
            // An empty display name gives the anti-aliasing checkbox no heading of its own, so it
            // sits under the "Options:" heading set for Clamp just below, with its checkbox text
            // taken from the description.
            configUI.SetPropertyControlValue(PropertyNames.AntiA, ControlInfoPropertyNames.DisplayName, string.Empty);
            PropertyControlInfo EndCapsControl = configUI.FindControlForPropertyName(PropertyNames.EndCaps);

            configUI.SetPropertyControlValue(PropertyNames.Clamp, ControlInfoPropertyNames.DisplayName, "Options:");
            configUI.SetPropertyControlValue(PropertyNames.AntiA, ControlInfoPropertyNames.Description, "Anti-Aliasing");

            if (CICC == "French")
            {
                configUI.SetPropertyControlValue(PropertyNames.Quantity, ControlInfoPropertyNames.DisplayName, "Nombre de cotés");
                configUI.SetPropertyControlValue(PropertyNames.Rotation, ControlInfoPropertyNames.DisplayName, "Rotation");
                configUI.SetPropertyControlValue(PropertyNames.Stars, ControlInfoPropertyNames.DisplayName, "Former des étoiles");
                configUI.SetPropertyControlValue(PropertyNames.Stars, ControlInfoPropertyNames.Description, "1=normal, 2 or + =étoiles");
                configUI.SetPropertyControlValue(PropertyNames.ColorX, ControlInfoPropertyNames.DisplayName, "Couleur variable?, 0=fixée : couleur primaire");
                configUI.SetPropertyControlValue(PropertyNames.Transp, ControlInfoPropertyNames.DisplayName, "Transparence");
                configUI.SetPropertyControlValue(PropertyNames.BWidth, ControlInfoPropertyNames.DisplayName, "Epaisseur du trait");
                configUI.SetPropertyControlValue(PropertyNames.Zoom, ControlInfoPropertyNames.DisplayName, "Zoom");
                configUI.SetPropertyControlValue(PropertyNames.EndCaps, ControlInfoPropertyNames.DisplayName, "Choisir la forme des bouts de lignes");
                // Only the French and Russian branches rename the drop-down entries; the English
                // branch keeps the enum member names as shown text.
                EndCapsControl.SetValueDisplayName(CapsList.None, "Aucun");
                EndCapsControl.SetValueDisplayName(CapsList.Round, "Rond");
                EndCapsControl.SetValueDisplayName(CapsList.Square, "Carré");
                EndCapsControl.SetValueDisplayName(CapsList.Triangle, "Triangle");
                configUI.SetPropertyControlValue(PropertyNames.Clamp, ControlInfoPropertyNames.Description, "Dimensionner à la taille de l'image");
            }
            else if (CICC == "Russian")
            {
                configUI.SetPropertyControlValue(PropertyNames.Quantity, ControlInfoPropertyNames.DisplayName, "Количество вершин");
                configUI.SetPropertyControlValue(PropertyNames.Rotation, ControlInfoPropertyNames.DisplayName, "Поворот");
                configUI.SetPropertyControlValue(PropertyNames.Stars, ControlInfoPropertyNames.DisplayName, "Форма фигуры");
                configUI.SetPropertyControlValue(PropertyNames.Stars, ControlInfoPropertyNames.Description, "1 - основная фигура, 2 и более - звезды");
                configUI.SetPropertyControlValue(PropertyNames.ColorX, ControlInfoPropertyNames.DisplayName, "Переменный цвет, 0 - основной цвет");
                configUI.SetPropertyControlValue(PropertyNames.Transp, ControlInfoPropertyNames.DisplayName, "Прозрачность");
                configUI.SetPropertyControlValue(PropertyNames.BWidth, ControlInfoPropertyNames.DisplayName, "Размер линии");
                configUI.SetPropertyControlValue(PropertyNames.Zoom, ControlInfoPropertyNames.DisplayName, "Масштаб");
                configUI.SetPropertyControlValue(PropertyNames.EndCaps, ControlInfoPropertyNames.DisplayName, "Окончание линий");
                EndCapsControl.SetValueDisplayName(CapsList.None, "Нет");
                EndCapsControl.SetValueDisplayName(CapsList.Round, "Круг");
                EndCapsControl.SetValueDisplayName(CapsList.Square, "Квадрат");
                EndCapsControl.SetValueDisplayName(CapsList.Triangle, "Треугольник");
                configUI.SetPropertyControlValue(PropertyNames.Clamp, ControlInfoPropertyNames.Description, "Уместить в размер изображения");
                configUI.SetPropertyControlValue(PropertyNames.Clamp, ControlInfoPropertyNames.DisplayName, "Параметры:");
                configUI.SetPropertyControlValue(PropertyNames.AntiA, ControlInfoPropertyNames.Description, "Сглаживание");

            }
            else
            {
                configUI.SetPropertyControlValue(PropertyNames.Quantity, ControlInfoPropertyNames.DisplayName, "Quantity of edges");
                configUI.SetPropertyControlValue(PropertyNames.Rotation, ControlInfoPropertyNames.DisplayName, "Rotation");
                configUI.SetPropertyControlValue(PropertyNames.Stars, ControlInfoPropertyNames.DisplayName, "Starisation");
                configUI.SetPropertyControlValue(PropertyNames.Stars, ControlInfoPropertyNames.Description, "1=normal, 2 or + =stars");
                configUI.SetPropertyControlValue(PropertyNames.ColorX, ControlInfoPropertyNames.DisplayName, "Variable Color?, 0=fixed color from the wheel");
                configUI.SetPropertyControlValue(PropertyNames.Transp, ControlInfoPropertyNames.DisplayName, "Transparency");
                configUI.SetPropertyControlValue(PropertyNames.BWidth, ControlInfoPropertyNames.DisplayName, "Brush width");
                configUI.SetPropertyControlValue(PropertyNames.Zoom, ControlInfoPropertyNames.DisplayName, "Zoom");
                configUI.SetPropertyControlValue(PropertyNames.EndCaps, ControlInfoPropertyNames.DisplayName, "Select the ends of the lines");
                configUI.SetPropertyControlValue(PropertyNames.Clamp, ControlInfoPropertyNames.Description, "Fit with image size");
            }

            configUI.SetPropertyControlValue(PropertyNames.Quantity, ControlInfoPropertyNames.DefaultValue, 3);
            configUI.SetPropertyControlValue(PropertyNames.Quantity, ControlInfoPropertyNames.MinimumValue, 1);
            configUI.SetPropertyControlValue(PropertyNames.Quantity, ControlInfoPropertyNames.IncrementValue, 1);
            // Shows Rotation as a dial, which matches its -180 to 180 degree range.
            configUI.SetPropertyControlType(PropertyNames.Rotation, PropertyControlType.AngleChooser);
            configUI.SetPropertyControlValue(PropertyNames.Stars, ControlInfoPropertyNames.DefaultValue, 3);
            configUI.SetPropertyControlValue(PropertyNames.Stars, ControlInfoPropertyNames.MinimumValue, 1);
            configUI.SetPropertyControlValue(PropertyNames.Stars, ControlInfoPropertyNames.IncrementValue, 1);
            configUI.SetPropertyControlValue(PropertyNames.Zoom, ControlInfoPropertyNames.SliderSmallChangeVisible, true);

            return configUI;
        }

        private int Qt;
        private int St;
        private int CV;
        private double Rt;
        private double Zm;
        private bool Cl;
        private bool AA;
        private bool colorvariation;
        private int EC;
        private bool Init;
        private int BrushWidth;
        private byte AlphaC;

        /// <summary>
        /// Runs before rendering. It copies every setting into fields so that RenderRI, which can
        /// run once per region, reads plain values instead of the token.
        /// </summary>
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            Qt = newToken.GetProperty<Int32Property>(PropertyNames.Quantity).Value;
            St = newToken.GetProperty<Int32Property>(PropertyNames.Stars).Value;
            CV = newToken.GetProperty<Int32Property>(PropertyNames.ColorX).Value;
            BrushWidth = newToken.GetProperty<Int32Property>(PropertyNames.BWidth).Value;
            // The property range is 0 to 255, so the byte cast keeps the value unchanged.
            AlphaC = (byte)newToken.GetProperty<Int32Property>(PropertyNames.Transp).Value;
            // Converts the chosen CapsList member to its number (0 to 3) for the cap switch in
            // RenderRI.
            EC = (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.EndCaps).Value;
            Cl = newToken.GetProperty<BooleanProperty>(PropertyNames.Clamp).Value;
            AA = newToken.GetProperty<BooleanProperty>(PropertyNames.AntiA).Value;
            Zm = newToken.GetProperty<DoubleProperty>(PropertyNames.Zoom).Value;
            // Negated because screen y grows downward, so increasing angles turn clockwise on
            // screen. Negating makes positive rotations turn counterclockwise, and the default 90
            // gives -90 degrees, whose sine of -1 places the first vertex above the centre.
            Rt = -newToken.GetProperty<DoubleProperty>(PropertyNames.Rotation).Value;

            // Nonzero ColorX switches RenderRI from the single primary-colour pen to per-line
            // colours from Func.
            colorvariation = CV != 0;
            Init = false;
        }

        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            // Change the effect's window adjustments.
            ////Add the Help Button and specify the help content
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
            ////Add the effect version to the description string
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            string VERSION = " V" + version.Major + "." + version.Minor + "." + version.Build + "." + version.Revision + "\n\n";
            string DESC = StaticDescription + "\n";
            props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + VERSION + DESC + "\n" + StaticCopyright;
            base.OnCustomizeConfigUIWindowProperties(props);
        }

        /// <summary>
        /// Maps a phase t in radians to a colour with three sines a quarter and half turn apart for
        /// blue, green and red. Each channel stays within 1 to 255; for example, t = 0 gives B 128,
        /// G 255, R 128. Alpha is set afterwards by the caller.
        /// </summary>
        private ColorBgra Func(double t)
        {
            return ColorBgra.FromBgr(
                Int32Util.ClampToByte((int)(128 + 127 * Math.Sin(t))),
                Int32Util.ClampToByte((int)(128 + 127 * Math.Sin(Math.PI / 2 + t))),
                Int32Util.ClampToByte((int)(128 + 127 * Math.Sin(Math.PI + t)))
            );
        }
        /// <summary>
        /// Each region is rendered on its own. RenderRI clips drawing to that region, so the pieces
        /// join into one figure.
        /// </summary>
        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            for (int i = startIndex; i < startIndex + length; i++)
            {
                Rectangle rect = rois[i];
                RenderRI(DstArgs.Surface, SrcArgs.Surface, rect);
            }
        }
        /// <summary>
        /// Copies the source pixels for one region, then draws the whole figure with a clip limited
        /// to that region. Because of this, every call recomputes the same geometry from the
        /// selection bounds and the settings fields.
        /// </summary>
        private void RenderRI(Surface dst, Surface src, Rectangle rect)
        {
            EnvironmentParameters.GetSelection(src.Bounds);
            Rectangle selectionBounds = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            // Width and height of the selection's bounding box. The centre is its midpoint; for
            // example, Left 100 and width 400 give a centre x of 300.
            double wSel = selectionBounds.Right - selectionBounds.Left;
            double hSel = selectionBounds.Bottom - selectionBounds.Top;
            double xCSel = (double)wSel / 2 + selectionBounds.Left;
            double yCSel = (double)hSel / 2 + selectionBounds.Top;
            ColorBgra c = EnvironmentParameters.PrimaryColor;
            // The Transparency setting replaces the primary colour's alpha; the RGB values stay
            // from the primary colour.
            c.A = (byte)AlphaC;
            SolidBrush b = new SolidBrush(Color.FromArgb(c.A, c.R, c.G, c.B));
            Pen lp = new Pen(b, (float)BrushWidth);
            // Angular step between vertices in radians; for example, Qt = 6 gives pi/3. It is used
            // only for the colour phase step below.
            double DA = 2 * Math.PI / Qt;
            double[] XP, YP, XE, YE;
            Graphics g;
            double T, DT;

            // EC comes from the CapsList cast, so cases 0 to 3 cover every member.
            switch (EC)
            {
                case 0:
                    lp.StartCap = LineCap.NoAnchor; lp.EndCap = LineCap.NoAnchor;
                    break;
                case 1:
                    lp.StartCap = LineCap.Round; lp.EndCap = LineCap.Round;
                    break;
                case 2:
                    lp.StartCap = LineCap.Triangle; lp.EndCap = LineCap.Triangle;
                    break;
                case 3:
                    lp.StartCap = LineCap.Square; lp.EndCap = LineCap.Square;
                    break;
            }
            // Qt + 1 slots hold points 0 to Qt. The last point lands at 360 degrees and so repeats
            // point 0. The drawing loop uses only the first Qt points.
            XP = new double[1 + Qt];
            YP = new double[1 + Qt];
            XE = new double[1 + Qt];
            YE = new double[1 + Qt];

            // The vertex and end-point tables are local to this call and are filled here before
            // anything is drawn.
            if (!Init)
            {
                double radiusXM = 0d;
                double radiusYM = 0d;
                if (Cl)
                {
                    // With Clamp on, the radii follow width and height separately, so the figure
                    // stretches to an ellipse. For example, width 800 at zoom 100 gives 800 / 200
                    // * 100 - 1 = 399.
                    radiusXM = wSel / 200 * Zm - 1;
                    radiusYM = hSel / 200 * Zm - 1;
                }
                else
                {
                    // Without Clamp, both radii use the smaller side, so the figure stays regular.
                    // For example, an 800 by 600 selection at zoom 100 gives 299 for both radii.
                    radiusXM = (double)Math.Min(wSel, hSel) / 200 * Zm - 1;
                    radiusYM = radiusXM;
                }
                // ADA is the step between vertices in degrees. Angl converts vertex angle plus
                // rotation to radians; for example, Qt = 5 and Rt = -90 give vertex 1 at -18
                // degrees.
                double ADA = 360d / Qt;
                double Angl = 0;
                for (int i = 0; i <= Qt; i++)
                {
                    Angl = Math.PI * (ADA * i + Rt) / 180;
                    XP[i] = radiusXM * Math.Cos(Angl) + xCSel;
                    YP[i] = radiusYM * Math.Sin(Angl) + yCSel;
                    // If the step is a whole multiple of Qt, the end point would land on the start
                    // vertex. In that case each line runs to the centre instead, drawing spokes.
                    if (St % Qt == 0)
                    {
                        XE[i] = xCSel;
                        YE[i] = yCSel;
                    }
                    else
                    {
                        // Otherwise the end point is the vertex St positions further on. For
                        // example, Qt = 5 and St = 2 join every second vertex into a pentagram,
                        // while St = 1 gives the plain pentagon.
                        Angl = Math.PI * (ADA * (i + St) + Rt) / 180;
                        XE[i] = radiusXM * Math.Cos(Angl) + xCSel;
                        YE[i] = radiusYM * Math.Sin(Angl) + yCSel;
                    }
                }
                Init = false;
            }
            // Lines are drawn over a copy of the source, so pixels untouched by the lines keep the
            // original image.
            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    dst[x, y] = src[x, y];
                }
            }


            // A GDI+ Graphics over the destination surface. AA switches between smoothed and hard
            // line edges.
            RenderArgs ra = new RenderArgs(dst);
            g = ra.Graphics;
            if (AA)
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
            }
            else
            {
                g.SmoothingMode = SmoothingMode.None;
            }
            // Restricts drawing to this region so that calls for other regions do not touch pixels
            // outside their own rectangles.
            g.Clip = new Region(rect);


            T = 0;
            // Colour phase step per line. For example, Qt = 4, St = 1 and CV = 1 give pi/2, so the
            // four lines take phases 0, pi/2, pi and 3pi/2.
            DT = DA * St * CV;
            // When St is a multiple of Qt, DA * St is a whole number of turns. Every line would
            // then get the same colour, so one extra radian spreads the colours apart.
            if (St % Qt == 0) { DT = DT + 1; }
            for (int i = 0; i < Qt; i++)
            {
                if (colorvariation)
                {
                    // Each line's colour is recomputed from its index, with the chosen alpha
                    // reapplied because Func returns an opaque colour.
                    T = i * DT;
                    c = Func(T);
                    c.A = (byte)AlphaC;
                    b.Color = Color.FromArgb(c.A, c.R, c.G, c.B);
                    lp.Brush = b;
                }
                // Draws edge i from vertex i to its end point, which is either another vertex or
                // the centre.
                g.DrawLine(lp, (float)XP[i], (float)YP[i], (float)XE[i], (float)YE[i]);
            }
            // Releases the RenderArgs wrapper used for drawing on the destination surface.
            ra.Dispose();
        }
    }
}
