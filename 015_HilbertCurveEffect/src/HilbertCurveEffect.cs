/*
 * Adds a texture effect that draws a Hilbert space-filling curve over a copy of the source image.
 * PluginSupportInfo and the static properties supply localized names, keywords and help text. The
 * property collection and config UI define and label the user's settings. When settings arrive,
 * OnSetRenderInfo copies them into fields and then calls PreRender, which builds one pen,
 * optionally loads palette colors, and draws the whole curve onto the destination at once through
 * the recursive Hilbert and DrawRelative pair. Those two share the pen, the current pen position
 * and the palette cursor as instance fields, so PreRender must set them before the recursion
 * starts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System.Globalization;
using PaintDotNet.AppModel;

namespace HilbertCurveEffect
{
    public class PluginSupportInfo
        : IPluginSupportInfo
    {
        public string Author
        {
            get
            {
                return "MelraRio";
            }
        }

        public string Copyright
        {
            get
            {
                // Takes the first AssemblyCopyrightAttribute declared on the assembly, so the
                // assembly must declare one for this getter to return.
                return ((AssemblyCopyrightAttribute)(this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0])).Copyright;
            }
        }

        public string DisplayName
        {
            get
            {
                return ((AssemblyProductAttribute)(this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0])).Product;
            }
        }

        public Version Version
        {
            get
            {
                return this.GetType().Assembly.GetName().Version;
            }
        }

        public Uri WebsiteUri
        {
            get
            {
                return new Uri("http://forums.getpaint.net/index.php?showtopic=112535");
            }
        }

        public string plugin_browser_Keywords
        {
            get
            {
                // Matches the exact UI culture name, so only the neutral cultures "fr" and "ru"
                // get translated keywords; a specific culture such as "fr-FR" falls to the English
                // default.
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "génèrer|couleur|texture|hilbert|courbe";

                    case "ru":
                        return "генератор|цвет|текстура|кривая|гильберт";

                    default:
                        return "generate|color|texture|curve|hilbert";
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
                        return "Trace la courbe de Hilbert. Belles textures obtenues avec les palettes et la transparence.";

                    case "ru":
                        return "Рисование кривой Гильберта. Создание красивых текстур с использованием палитры и прозрачности.";

                    default:
                        return "Draw the Hilbert filling curve. Nice textures generator using palette and transparency.";
                }
            }
        }
    }

    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Hilbert filling curve texture")]
    public class HilbertCurveEffectPlugin
     : PropertyBasedEffect
    {

        /// <summary>
        /// Captured once when the class is first used, so later changes to the UI culture are not
        /// seen. The tests below compare whole English names, which match the neutral French and
        /// Russian cultures; a specific culture whose English name is "French (France)" gets the
        /// English text.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

        /// <summary>
        /// Effect name used for the menu entry, the dialog title and the start of the help text,
        /// chosen by comparing CICC.
        /// </summary>
        public static string StaticName
        {
            get
            {
                if (CICC == "French")
                {
                    return "Courbe remplissante de Hilbert";
                }
                else if (CICC == "Russian")
                {
                    return "Заполнение кривой Гильберта";
                }
                else
                {
                    return "Hilbert filling curve texture";
                }

            }
        }

        /// <summary>
        /// Loads the embedded resource HilbertCurve.png scoped to this type's namespace, creating a
        /// new Bitmap on every read.
        /// </summary>
        public static Image StaticIcon
        {
            get
            {
                return new Bitmap(typeof(HilbertCurveEffectPlugin), "HilbertCurve.png");
            }
        }

        public static string StaticDescription
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "Trace la courbe de Hilbert. Belles textures obtenues avec les palettes et la transparence.";

                    case "ru":
                        return "Рисование кривой Гильберта. Создание красивых текстур с использованием палитры и прозрачности.";

                    default:
                        return "Draw the Hilbert filling curve. Nice textures generator using palette and transparency.";
                }
            }
        }
        public static string StaticCopyright
        {
            get
            {
                if (CICC == "French")
                {
                    return "Copyright © 2018 par MelraRio\nTous droits réservés.";
                }
                else if (CICC == "Russian")
                {
                    return "Copyright ©MelraRio, 2018\nВсе права защищены.";
                }
                else
                {
                    return "Copyright © 2018 by MelraRio\nAll rights reserved.";
                }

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
        /// Registers the effect under the Texture submenu and marks it configurable, so a settings
        /// dialog opens before rendering.
        /// </summary>
        public HilbertCurveEffectPlugin() : base(StaticName, StaticIcon, SubmenuName, EffectFlags.Configurable)
        {
        }

        /// <summary>
        /// Keys for the settings; each entry names one property created in
        /// OnCreatePropertyCollection and read back in OnSetRenderInfo.
        /// </summary>
        public enum PropertyNames
        {
            Depth,
            SizePourc,
            SizeCell,
            BrushW,
            Alpha,
            LineStyle,
            CapsStyle,
            Quality,
            UsePalet,
            NoWhite
        }

        /// <summary>
        /// Declaration order matters: OnSetRenderInfo casts the choice to int, and PreRender maps 0
        /// to a solid line, 1 to Dash, 2 to DashDot, 3 to DashDotDot and 4 to Dot.
        /// </summary>
        public enum LineStyleOptions
        {
            LineStyleOption1, LineStyleOption2, LineStyleOption3, LineStyleOption4, LineStyleOption5
        }

        /// <summary>
        /// Also read as an int: 0 leaves the pen's default caps, while 1, 2 and 3 give Round,
        /// Triangle and Square caps at both ends of each segment.
        /// </summary>
        public enum CapsStyleOptions
        {
            CapsStyleOption1, CapsStyleOption2, CapsStyleOption3, CapsStyleOption4
        }

        /// <summary>
        /// Defines the settings with their defaults and ranges: depth 1 to 10, size 1 to 200
        /// percent of the shorter side, and cell size 0 to 200 pixels, where 0 means derive it from
        /// the size. Brush width runs from 1 to 200 and alpha from 0 to 255.
        /// </summary>
        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();

            props.Add(new Int32Property(PropertyNames.Depth, 4, 1, 10));
            props.Add(new DoubleProperty(PropertyNames.SizePourc, 90, 1, 200));
            props.Add(new DoubleProperty(PropertyNames.SizeCell, 0, 0, 200));
            props.Add(new Int32Property(PropertyNames.BrushW, 2, 1, 200));
            props.Add(new Int32Property(PropertyNames.Alpha, 255, 0, 255));
            // Enum.IsDefined holds for this literal member, so the default is Solid; the same
            // check below makes CapsStyleOption2, Round, the default cap.
            LineStyleOptions LineStyle_DefaultValue = Enum.IsDefined(typeof(LineStyleOptions), LineStyleOptions.LineStyleOption1) ? LineStyleOptions.LineStyleOption1 : 0;
            props.Add(StaticListChoiceProperty.CreateForEnum(PropertyNames.LineStyle, LineStyle_DefaultValue, false));
            CapsStyleOptions CapsStyle_DefaultValue = Enum.IsDefined(typeof(CapsStyleOptions), CapsStyleOptions.CapsStyleOption2) ? CapsStyleOptions.CapsStyleOption2 : 0;
            props.Add(StaticListChoiceProperty.CreateForEnum(PropertyNames.CapsStyle, CapsStyle_DefaultValue, false));
            props.Add(new BooleanProperty(PropertyNames.Quality, false));
            props.Add(new BooleanProperty(PropertyNames.UsePalet, false));
            props.Add(new BooleanProperty(PropertyNames.NoWhite, true));

            List<PropertyCollectionRule> propRules = new List<PropertyCollectionRule>();
            // With the inverse flag set, NoWhite stays read-only unless UsePalet is checked, since
            // the white filter only matters when palette colors are used.
            propRules.Add(new ReadOnlyBoundToBooleanRule(PropertyNames.NoWhite, PropertyNames.UsePalet, true));

            return new PropertyCollection(props, propRules);
        }
        /// <summary>
        /// Starts from the default layout, then adjusts slider steps and sets per-language labels,
        /// with the language chosen by CICC.
        /// </summary>
        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);

            PropertyControlInfo LineStyleControl = configUI.FindControlForPropertyName(PropertyNames.LineStyle);
            PropertyControlInfo CapsStyleControl = configUI.FindControlForPropertyName(PropertyNames.CapsStyle);

            // The three checkboxes get empty display names, so the Description text set per
            // language below is the only label shown beside each box.
            configUI.SetPropertyControlValue(PropertyNames.Quality, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.UsePalet, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.NoWhite, ControlInfoPropertyNames.DisplayName, string.Empty);

            // Finer steps and three decimal places let the percentage and the cell size be set in
            // fractions rather than only in whole numbers.
            configUI.SetPropertyControlValue(PropertyNames.SizePourc, ControlInfoPropertyNames.SliderLargeChange, 0.25);
            configUI.SetPropertyControlValue(PropertyNames.SizePourc, ControlInfoPropertyNames.SliderSmallChange, 0.05);
            configUI.SetPropertyControlValue(PropertyNames.SizePourc, ControlInfoPropertyNames.UpDownIncrement, 0.01);
            configUI.SetPropertyControlValue(PropertyNames.SizePourc, ControlInfoPropertyNames.DecimalPlaces, 3);

            configUI.SetPropertyControlValue(PropertyNames.SizeCell, ControlInfoPropertyNames.SliderLargeChange, 0.25);
            configUI.SetPropertyControlValue(PropertyNames.SizeCell, ControlInfoPropertyNames.SliderSmallChange, 0.05);
            configUI.SetPropertyControlValue(PropertyNames.SizeCell, ControlInfoPropertyNames.UpDownIncrement, 0.01);
            configUI.SetPropertyControlValue(PropertyNames.SizeCell, ControlInfoPropertyNames.DecimalPlaces, 3);


            if (CICC == "French")
            {
                configUI.SetPropertyControlValue(PropertyNames.Depth, ControlInfoPropertyNames.DisplayName, "Profondeur");
                configUI.SetPropertyControlValue(PropertyNames.SizePourc, ControlInfoPropertyNames.DisplayName, "Taille en %");
                configUI.SetPropertyControlValue(PropertyNames.SizeCell, ControlInfoPropertyNames.DisplayName, "Taille cellule simple (0=auto)");
                configUI.SetPropertyControlValue(PropertyNames.BrushW, ControlInfoPropertyNames.DisplayName, "Epaisseur de ligne");
                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.DisplayName, "Transparence");
                configUI.SetPropertyControlValue(PropertyNames.LineStyle, ControlInfoPropertyNames.DisplayName, "Style de ligne");
                LineStyleControl.SetValueDisplayName(LineStyleOptions.LineStyleOption1, "Solide");
                LineStyleControl.SetValueDisplayName(LineStyleOptions.LineStyleOption2, "Tiret");
                LineStyleControl.SetValueDisplayName(LineStyleOptions.LineStyleOption3, "Tiret Point");
                LineStyleControl.SetValueDisplayName(LineStyleOptions.LineStyleOption4, "Tiret Point Point");
                LineStyleControl.SetValueDisplayName(LineStyleOptions.LineStyleOption5, "Point");
                configUI.SetPropertyControlValue(PropertyNames.CapsStyle, ControlInfoPropertyNames.DisplayName, "Style embout");
                CapsStyleControl.SetValueDisplayName(CapsStyleOptions.CapsStyleOption1, "Aucun");
                CapsStyleControl.SetValueDisplayName(CapsStyleOptions.CapsStyleOption2, "Rond");
                CapsStyleControl.SetValueDisplayName(CapsStyleOptions.CapsStyleOption3, "Triangle");
                CapsStyleControl.SetValueDisplayName(CapsStyleOptions.CapsStyleOption4, "Carré");
                configUI.SetPropertyControlValue(PropertyNames.Quality, ControlInfoPropertyNames.Description, "Anti-aliasing");
                configUI.SetPropertyControlValue(PropertyNames.UsePalet, ControlInfoPropertyNames.Description, "Utiliser couleurs de palette");
                configUI.SetPropertyControlValue(PropertyNames.NoWhite, ControlInfoPropertyNames.Description, "Ne pas utiliser les blancs en double");
            }
            else if (CICC == "Russian")
            {
                configUI.SetPropertyControlValue(PropertyNames.Depth, ControlInfoPropertyNames.DisplayName, "Глубина");
                configUI.SetPropertyControlValue(PropertyNames.SizePourc, ControlInfoPropertyNames.DisplayName, "Размер, %");
                configUI.SetPropertyControlValue(PropertyNames.SizeCell, ControlInfoPropertyNames.DisplayName, "Размер единичной ячейки (0=авто)");
                configUI.SetPropertyControlValue(PropertyNames.BrushW, ControlInfoPropertyNames.DisplayName, "Толщина линии");
                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.DisplayName, "Прозрачность");
                configUI.SetPropertyControlValue(PropertyNames.LineStyle, ControlInfoPropertyNames.DisplayName, "Стиль линии");
                LineStyleControl.SetValueDisplayName(LineStyleOptions.LineStyleOption1, "Сплошная");
                LineStyleControl.SetValueDisplayName(LineStyleOptions.LineStyleOption2, "Штриховая");
                LineStyleControl.SetValueDisplayName(LineStyleOptions.LineStyleOption3, "Штрих-пунктирная");
                LineStyleControl.SetValueDisplayName(LineStyleOptions.LineStyleOption4, "Штрих-пунктир-пунктир");
                LineStyleControl.SetValueDisplayName(LineStyleOptions.LineStyleOption5, "Пунктирная");
                configUI.SetPropertyControlValue(PropertyNames.CapsStyle, ControlInfoPropertyNames.DisplayName, "Стиль окончания линий");
                CapsStyleControl.SetValueDisplayName(CapsStyleOptions.CapsStyleOption1, "Нет");
                CapsStyleControl.SetValueDisplayName(CapsStyleOptions.CapsStyleOption2, "Круг");
                CapsStyleControl.SetValueDisplayName(CapsStyleOptions.CapsStyleOption3, "Треугольник");
                CapsStyleControl.SetValueDisplayName(CapsStyleOptions.CapsStyleOption4, "Квадрат");
                configUI.SetPropertyControlValue(PropertyNames.Quality, ControlInfoPropertyNames.Description, "Сглаживание");
                configUI.SetPropertyControlValue(PropertyNames.UsePalet, ControlInfoPropertyNames.Description, "Использовать цвета из палитры");
                configUI.SetPropertyControlValue(PropertyNames.NoWhite, ControlInfoPropertyNames.Description, "Do not use double colors white");
            }
            else
            {
                configUI.SetPropertyControlValue(PropertyNames.Depth, ControlInfoPropertyNames.DisplayName, "Depth");
                configUI.SetPropertyControlValue(PropertyNames.SizePourc, ControlInfoPropertyNames.DisplayName, "Size in %");
                configUI.SetPropertyControlValue(PropertyNames.SizeCell, ControlInfoPropertyNames.DisplayName, "Single Cell Size (0=auto)");
                configUI.SetPropertyControlValue(PropertyNames.BrushW, ControlInfoPropertyNames.DisplayName, "Brush width");
                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.DisplayName, "Transparency");
                configUI.SetPropertyControlValue(PropertyNames.LineStyle, ControlInfoPropertyNames.DisplayName, "Line style");
                LineStyleControl.SetValueDisplayName(LineStyleOptions.LineStyleOption1, "Solid");
                LineStyleControl.SetValueDisplayName(LineStyleOptions.LineStyleOption2, "Dash");
                LineStyleControl.SetValueDisplayName(LineStyleOptions.LineStyleOption3, "Dash Dot");
                LineStyleControl.SetValueDisplayName(LineStyleOptions.LineStyleOption4, "Dash Dot Dot");
                LineStyleControl.SetValueDisplayName(LineStyleOptions.LineStyleOption5, "Dot");
                configUI.SetPropertyControlValue(PropertyNames.CapsStyle, ControlInfoPropertyNames.DisplayName, "End caps style");
                CapsStyleControl.SetValueDisplayName(CapsStyleOptions.CapsStyleOption1, "None");
                CapsStyleControl.SetValueDisplayName(CapsStyleOptions.CapsStyleOption2, "Round");
                CapsStyleControl.SetValueDisplayName(CapsStyleOptions.CapsStyleOption3, "Triangle");
                CapsStyleControl.SetValueDisplayName(CapsStyleOptions.CapsStyleOption4, "Square");
                configUI.SetPropertyControlValue(PropertyNames.Quality, ControlInfoPropertyNames.Description, "Antialiasing");
                configUI.SetPropertyControlValue(PropertyNames.UsePalet, ControlInfoPropertyNames.Description, "Use colors from palette");
                configUI.SetPropertyControlValue(PropertyNames.NoWhite, ControlInfoPropertyNames.Description, "Do not use double colors white");
            }

            return configUI;
        }

        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            // Add help button to effect UI
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;

            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            string strDescriptionVersion = " V" + version.Major.ToString() + "." + version.Minor.ToString() + "." + version.Build.ToString() + "." + version.Revision.ToString() + "\n\n" + StaticDescription + "\n";

            props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + strDescriptionVersion + "\n"+ StaticCopyright;

            base.OnCustomizeConfigUIWindowProperties(props);
        }
        /// <summary>
        /// Settings copied from the token in OnSetRenderInfo; PreRender and DrawRelative read these
        /// fields instead of the token.
        /// </summary>
        int Depth;
        double SizePourc;
        double SizeCell;
        int BrushW;
        int Alpha;
        int LineStyle;
        int CapsStyle;
        bool Quality;
        bool UsePalet;
        bool NoWhite;

        /// <summary>
        /// Current pen position in pixels; DrawRelative draws from here and advances it, so each
        /// segment starts where the last one ended.
        /// </summary>
        float LastX;
        float LastY;
        /// <summary>
        /// SizePourc as a fraction, so 90 becomes 0.9.
        /// </summary>
        float MapSize;
        int depth;
        /// <summary>
        /// Index of the next palette entry DrawRelative will use; it wraps to 0 after nbcol - 1.
        /// </summary>
        int palcolor;
        /// <summary>
        /// Number of valid entries at the front of CurrentColors.
        /// </summary>
        int nbcol;

        /// <summary>
        /// Single pen shared by every segment; PreRender sets its width, caps and dash style, and
        /// DrawRelative may recolor it before each line.
        /// </summary>
        Pen p;

        /// <summary>
        /// Fixed 96-slot buffer of palette colors, filled by PreRender when UsePalet is on.
        /// </summary>
        ColorBgra[] CurrentColors;
        /// <summary>
        /// Reads every setting before calling PreRender, because PreRender builds the pen and draws
        /// the full curve from these fields; the whole image is finished here, before OnRender
        /// runs.
        /// </summary>
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            Depth = newToken.GetProperty<Int32Property>(PropertyNames.Depth).Value;
            SizePourc = newToken.GetProperty<DoubleProperty>(PropertyNames.SizePourc).Value;
            SizeCell = newToken.GetProperty<DoubleProperty>(PropertyNames.SizeCell).Value;
            BrushW = newToken.GetProperty<Int32Property>(PropertyNames.BrushW).Value;
            Alpha = newToken.GetProperty<Int32Property>(PropertyNames.Alpha).Value;
            LineStyle = (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.LineStyle).Value;
            CapsStyle = (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.CapsStyle).Value;
            Quality = newToken.GetProperty<BooleanProperty>(PropertyNames.Quality).Value;
            UsePalet = newToken.GetProperty<BooleanProperty>(PropertyNames.UsePalet).Value;
            NoWhite = newToken.GetProperty<BooleanProperty>(PropertyNames.NoWhite).Value;
            PreRender(dstArgs.Surface, srcArgs.Surface);

            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        /// <summary>
        /// Passes each rectangle of the assigned slice to Render; an empty slice returns at once.
        /// </summary>
        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            if (length == 0) return;
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Render(this.DstArgs.Surface, this.SrcArgs.Surface, rois[i]);
            }
        }

        /// <summary>
        /// Each call at depth d makes four calls at depth d - 1 with the direction swapped or
        /// negated, joined by three segments, so the curve has 4^d - 1 segments: depth 1 draws 3,
        /// depth 4 draws 255 and depth 10 draws 1,048,575. At depth 1 with dx = 0 and dy = size,
        /// the three segments go down, right and up, forming a U one cell wide.
        /// </summary>
        private void Hilbert(Graphics gr, int depth, float dx, float dy)
        {
            // Turn left.
            if (depth > 1) Hilbert(gr, depth - 1, dy, dx);
            DrawRelative(gr, dx, dy);

            // Move forward.
            if (depth > 1) Hilbert(gr, depth - 1, dx, dy);
            DrawRelative(gr, dy, dx);

            // Turn right.
            if (depth > 1) Hilbert(gr, depth - 1, dx, dy);
            DrawRelative(gr, -dx, -dy);
            if (depth > 1) Hilbert(gr, depth - 1, -dy, -dx);

            if (IsCancelRequested) return;
        }


        /// <summary>
        /// Draws one straight segment from the pen position by the given offset and moves the
        /// position to its end. With palette colors on, each segment takes the next entry with its
        /// alpha replaced by Alpha; with 3 entries the order is 0, 1, 2, 0, 1 and so on.
        /// </summary>
        private void DrawRelative(Graphics gr, float dx, float dy)
        {
            if (UsePalet)
            {
                p.Color = Color.FromArgb((byte)Alpha, CurrentColors[palcolor++]);
                if (palcolor > (nbcol - 1))
                {
                    palcolor = 0;
                }
            }

            gr.DrawLine(p, LastX, LastY, LastX + dx, LastY + dy);

            LastX += dx;
            LastY += dy;
        }


        /// <summary>
        /// Does all the drawing. It copies the source into the destination so the curve lands on
        /// top of the image, then picks colors, sizes and centers the curve, builds the pen and
        /// runs the recursion.
        /// </summary>
        private void PreRender(Surface dst, Surface src)
        {
            dst.CopySurface(src);

            CurrentColors = new ColorBgra[96];
            // The palette is read whether or not UsePalet is set; the loops below read exactly 96
            // entries from it.
            IReadOnlyList<ColorBgra> Palette = Services.GetService<IPalettesService>().CurrentPalette; //Paint.NET 4.1

            if (UsePalet)
            {
                // Keeps the first opaque pure white entry and drops every later one, leaving other
                // entries in order. For whites at positions 5, 40 and 41, the entry at 5 is kept,
                // the other two are dropped, and nbcol ends at 94.
                if (NoWhite)
                {
                    //Remove duplicated Pure White
                    nbcol = 0;
                    // Set once the first opaque white has been copied, so every later opaque white
                    // fails the keep test.
                    bool skip = false;
                    for (int i = 0; i < 96; i++)
                    {
                        if (!(Palette[i].A == 255 && Palette[i].R == 255 && Palette[i].G == 255 && Palette[i].B == 255) || !skip)
                        {
                            CurrentColors[nbcol] = Palette[i];
                            nbcol++;
                        }
                        if (Palette[i].A == 255 && Palette[i].R == 255 && Palette[i].G == 255 && Palette[i].B == 255)
                        {
                            skip = true;
                        }
                    }
                }
                else
                {
                    nbcol = 96;
                    //Copy of the array
                    for (int i = 0; i < 96; i++)
                    {
                        CurrentColors[i] = Palette[i];
                    }
                }
            }
            // The palette cursor restarts at 0 for every render, so each run colors the segments
            // in the same order.
            palcolor = 0;
            depth = Depth;
            MapSize = (float)SizePourc / 100;

            float s;
            // s is the square's side in pixels: MapSize times the shorter image side, minus 1. For
            // 800 by 600 at 90 percent, s = 0.9 * 600 - 1 = 539, and the offsets center it at
            // (130.5, 30.5).
            if (src.Height < src.Width) s = MapSize * (src.Height) - 1;
            else s = MapSize * (src.Width) - 1; //Size of the drawing with the seize
            float offsetx = (src.Width - s) / 2;
            float offsety = (src.Height - s) / 2;
            float size;
            // Automatic cell size divides the side by the number of cells per side; depth 4 has
            // 15, so 539 / 15 gives about 35.9 pixels.
            if (SizeCell == 0)
            {
                size = (float)(s / (Math.Pow(2, depth) - 1)); // 2^n-1
            }
            else
            {
                // A fixed cell size ignores SizePourc; the side is recomputed and the square
                // recentered. Cell 10 at depth 4 on 800 by 600 gives a 150-pixel side at (325,
                // 225), and a large side can extend past the image edges.
                size = (float)SizeCell;
                float s2 = size * (float)(Math.Pow(2, depth) - 1);
                offsetx = (src.Width - s2) / 2;
                offsety = (src.Height - s2) / 2;
            }

            // Pen color is the primary color with its alpha replaced by Alpha; in palette mode
            // DrawRelative overrides it for each segment.
            ColorBgra pc = this.EnvironmentParameters.PrimaryColor;
            pc.A = (byte)Alpha;

            p = new Pen(pc, BrushW);
            p.LineJoin = LineJoin.Round;
            if (CapsStyle > 0)
            {
                if (CapsStyle == 1)
                {
                    p.StartCap = LineCap.Round;
                    p.EndCap = LineCap.Round;
                }
                else if (CapsStyle == 2)
                {
                    p.StartCap = LineCap.Triangle;
                    p.EndCap = LineCap.Triangle;
                }
                else if (CapsStyle == 3)
                {
                    p.StartCap = LineCap.Square;
                    p.EndCap = LineCap.Square;
                }
            }
            if (LineStyle > 0)
            {
                if (LineStyle == 1)
                {
                    p.DashStyle = DashStyle.Dash;
                }
                else if (LineStyle == 2)
                {
                    p.DashStyle = DashStyle.DashDot;
                }
                else if (LineStyle == 3)
                {
                    p.DashStyle = DashStyle.DashDotDot;
                }
                else if (LineStyle == 4)
                {
                    p.DashStyle = DashStyle.Dot;
                }
            }

            // RenderArgs over dst supplies a GDI+ Graphics for the destination surface; both are
            // disposed once the curve is drawn.
            using (RenderArgs ra = new RenderArgs(dst))
            {
                using (Graphics g = ra.Graphics)
                {
                    if (Quality)
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                    // The start point is truncated to whole pixels, so 130.5 becomes 130, while
                    // later points keep the fractional positions that come from size.
                    LastX = (int)offsetx;
                    LastY = (int)offsety;
                    // Recursively draw the curve.
                    Hilbert(g, depth, 0, size);
                }
            }
        }

        private void Render(Surface dst, Surface src, Rectangle rect)
        {

        }
    }


}
