/*
 * Renders a grid, a checkerboard or a field of dots over the current selection as a Paint.NET
 * render effect, painting with the primary and secondary colours. The effect class declares its
 * settings as properties with two linking rules and labels them in French, Russian or English by
 * UI culture. OnSetRenderInfo copies the chosen values into fields before rendering. OnRender then
 * hands each region of interest to RenderRI, which copies the source, shifts the pattern by the
 * chosen draw mode and decides for each pixel whether it becomes foreground, background or stays
 * as source. A second class supplies plugin metadata from assembly attributes and the culture.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace GridMakerEffect
{
    public class PluginSupportInfo : IPluginSupportInfo
    {
        public string Author { get { return "MelraRio"; } }
        /// <summary>
        /// Takes element [0] of the attribute array, so the assembly must carry an
        /// AssemblyCopyrightAttribute for this getter to return; the same holds for
        /// AssemblyProductAttribute in DisplayName.
        /// </summary>
        public string Copyright { get { return ((System.Reflection.AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false)[0]).Copyright; } }
        public string DisplayName { get { return ((System.Reflection.AssemblyProductAttribute)GetType().Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false)[0]).Product; } }
        public Version Version { get { return GetType().Assembly.GetName().Version; } }
        public Uri WebsiteUri { get { return new Uri("http://forums.getpaint.net/index.php?showtopic=4175"); } }
        /// <summary>
        /// Picks the text by comparing the exact UI culture name with "fr" and "ru", and falls back
        /// to the English string for every other culture.
        /// </summary>
        public string plugin_browser_Keywords => CultureInfo.CurrentUICulture.Name == "fr" ? "outil|générateur|grille|damier|pastille" : CultureInfo.CurrentUICulture.Name == "ru" ? "ru||Генератор сетки и шахматной доски|generator|grid|checkerboard|dot|tool" : "generator|grid|checkerboard|dot|tool";
        public string plugin_browser_Description => CultureInfo.CurrentUICulture.Name == "fr" ? "Outil de création de grilles et de damiers" : CultureInfo.CurrentUICulture.Name == "ru" ? "Tool to create checkerboards and grids and more." : "Tool to create checkerboards and grids and more.";
    }

    /// <summary>
    /// Ties the metadata class to the effect; this DisplayName is fixed English, while the menu
    /// name passed to the base constructor follows the culture.
    /// </summary>
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Grid & Checker Maker")]
    public sealed class GridMakerFx : PropertyBasedEffect
    {
        /// <summary>
        /// Set once by the static initializer, so names and dialog labels follow the UI culture in
        /// effect when the class is first used; it is compared with the English names "French" and
        /// "Russian".
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

        public static string StaticName => CICC == "French" ? "Générateur grille et damier" : CICC == "Russian" ? "Генератор сетки и шахматной доски" : "Grid & Checker Maker";
        public static string StaticDescription => CultureInfo.CurrentUICulture.Name == "fr" ? "Outil de création de grilles et de damiers" : CultureInfo.CurrentUICulture.Name == "ru" ? "Tool to create checkerboards and grids and more." : "Tool to create checkerboards and grids and more.";
        public static string StaticCopyright => CICC == "French" ? "Copyright ©2017 par MelraRio\nTous droits réservés." : CICC == "Russian" ? "Copyright ©MelraRio, 2017\nВсе права защищены." : "Copyright ©2017 by MelraRio\nAll rights reserved.";
        public static Bitmap StaticImage => GridMaker.Resource.GridMaker;
        public static string StaticSubMenuName => SubmenuNames.Render;

        /// <summary>
        /// RenderRI compares these members cast to int, matching the ints stored in TGridType and
        /// TDrawMode; their captions are replaced per language in OnCreateConfigUI.
        /// </summary>
        public enum ListType { Grid, Checkers, Dotter }
        public enum ListMode { Top_Left, Centered_on_lines, Centered_on_aera, Bottom_Right }

        /// <summary>
        /// One key per setting, used to create each property, to find its control for labelling and
        /// to read its value from the token.
        /// </summary>
        public enum PropertyNames
        {
            GridStepX,
            GridStepY,
            Linked,
            AlphaOnly,
            ForegroundOnly,
            SwapColors,
            UseBrushWidth,
            IncBrushWidth,
            GridType,
            DrawMode,
            Variation
        }

        // set by OnSetRenderInfo from tokenCopy instance of Effect token
        // help code optimizations
        private int TGridStepX;
        private int TGridStepY;
        /// <summary>
        /// Line width in pixels, read from a property limited to 0 through 200.
        /// </summary>
        private int TUseBrushWidth;
        private int TGridType;
        private int TDrawMode;
        private bool TLinked;
        private bool TAlphaOnly;
        private bool TForegroundOnly;
        private bool TSwapColors;
        private bool TIncBrushWidth;
        private bool TVariation;

        /// <summary>
        /// Configurable makes the host show the dialog built from the property collection before
        /// rendering.
        /// </summary>
        public GridMakerFx() : base(StaticName, StaticImage, StaticSubMenuName, EffectFlags.Configurable) { }

        // Create our property name/type pairs collection, reflecting the members of our EffectConfigToken
        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();

            // Steps run from 1 to 1000, which keeps every division and modulo by a step in
            // RenderRI away from zero.
            props.Add(new Int32Property(PropertyNames.GridStepX, 20, 1, 1000));
            props.Add(new Int32Property(PropertyNames.GridStepY, 20, 1, 1000));
            props.Add(new BooleanProperty(PropertyNames.Linked, true));
            props.Add(new BooleanProperty(PropertyNames.AlphaOnly, false));
            props.Add(new BooleanProperty(PropertyNames.ForegroundOnly, false));
            props.Add(new BooleanProperty(PropertyNames.SwapColors, false));

            // At width 0 the Grid type has no line pixels, and Checkers skips its edge toggling.
            props.Add(new Int32Property(PropertyNames.UseBrushWidth, 2, 0, 200));
            props.Add(StaticListChoiceProperty.CreateForEnum<ListType>(PropertyNames.GridType, ListType.Grid, false));
            props.Add(StaticListChoiceProperty.CreateForEnum<ListMode>(PropertyNames.DrawMode, ListMode.Top_Left, false));
            props.Add(new BooleanProperty(PropertyNames.Variation, false));
            props.Add(new BooleanProperty(PropertyNames.IncBrushWidth, true));

            List<PropertyCollectionRule> propRules = new List<PropertyCollectionRule>();
            // While Linked is true the two step values are kept equal; OnSetRenderInfo also copies
            // X into Y whenever Linked is set.
            propRules.Add(new LinkValuesBasedOnBooleanRule<int, Int32Property>(new object[] { PropertyNames.GridStepX, PropertyNames.GridStepY }, PropertyNames.Linked, false));
            // Variation is read-only unless GridType is Dotter, which is the only type whose
            // rendering reads it.
            propRules.Add(new ReadOnlyBoundToValueRule<object, StaticListChoiceProperty>(PropertyNames.Variation,
                                                                                         PropertyNames.GridType, ListType.Dotter, true));
            return new PropertyCollection(props, propRules);
        }

        // Localize and adds custom options to the standard ConfigUI
        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);

            // Checkbox display names are blanked, so each box shows only the Description text set
            // in the language branch below.
            configUI.SetPropertyControlValue(PropertyNames.Linked, ControlInfoPropertyNames.DisplayName, "");
            configUI.SetPropertyControlValue(PropertyNames.AlphaOnly, ControlInfoPropertyNames.DisplayName, "");
            configUI.SetPropertyControlValue(PropertyNames.ForegroundOnly, ControlInfoPropertyNames.DisplayName, "");
            configUI.SetPropertyControlValue(PropertyNames.SwapColors, ControlInfoPropertyNames.DisplayName, "");
            configUI.SetPropertyControlValue(PropertyNames.Variation, ControlInfoPropertyNames.DisplayName, "");
            configUI.SetPropertyControlValue(PropertyNames.IncBrushWidth, ControlInfoPropertyNames.DisplayName, "");

            // Any culture other than French or Russian gets the English labels.
            if (CICC == "French")
            {
                configUI.SetPropertyControlValue(PropertyNames.GridStepX, ControlInfoPropertyNames.DisplayName, "Pas horizontal");
                configUI.SetPropertyControlValue(PropertyNames.GridStepY, ControlInfoPropertyNames.DisplayName, "Pas vertical");
                configUI.SetPropertyControlValue(PropertyNames.Linked, ControlInfoPropertyNames.Description, "Pas identique H/V");
                configUI.SetPropertyControlValue(PropertyNames.AlphaOnly, ControlInfoPropertyNames.Description, "Transparent seulement");
                configUI.SetPropertyControlValue(PropertyNames.ForegroundOnly, ControlInfoPropertyNames.Description, "Avant-plan seulement");
                configUI.SetPropertyControlValue(PropertyNames.SwapColors, ControlInfoPropertyNames.Description, "Inverser les couleurs");
                configUI.SetPropertyControlValue(PropertyNames.UseBrushWidth, ControlInfoPropertyNames.DisplayName, "Epaisseur de la ligne");
                configUI.SetPropertyControlValue(PropertyNames.GridType, ControlInfoPropertyNames.DisplayName, "Type de grille");
                configUI.SetPropertyControlValue(PropertyNames.DrawMode, ControlInfoPropertyNames.DisplayName, "Mode de traçage");
                configUI.SetPropertyControlValue(PropertyNames.Variation, ControlInfoPropertyNames.Description, "Variation selon l'image source (beta)");
                configUI.SetPropertyControlValue(PropertyNames.IncBrushWidth, ControlInfoPropertyNames.Description, "Inclure la ligne");

                // List captions are replaced value by value on the control found for the property.
                PropertyControlInfo TypeProp = configUI.FindControlForPropertyName(PropertyNames.GridType);
                TypeProp.SetValueDisplayName(ListType.Grid, "Grille");
                TypeProp.SetValueDisplayName(ListType.Checkers, "Damier");
                TypeProp.SetValueDisplayName(ListType.Dotter, "Pastilles");

                PropertyControlInfo DescProp = configUI.FindControlForPropertyName(PropertyNames.DrawMode);
                DescProp.SetValueDisplayName(ListMode.Top_Left, "Haut et Gauche");
                DescProp.SetValueDisplayName(ListMode.Centered_on_lines, "Centré sur les lignes");
                DescProp.SetValueDisplayName(ListMode.Centered_on_aera, "Centré sur les surfaces");
                DescProp.SetValueDisplayName(ListMode.Bottom_Right, "Bas et Droite");
            }
            else if (CICC == "Russian")
            {
                configUI.SetPropertyControlValue(PropertyNames.GridStepX, ControlInfoPropertyNames.DisplayName, "Шаг по горизонтали");
                configUI.SetPropertyControlValue(PropertyNames.GridStepY, ControlInfoPropertyNames.DisplayName, "Шаг по вертикали");
                configUI.SetPropertyControlValue(PropertyNames.Linked, ControlInfoPropertyNames.Description, "Связанные шаги");
                configUI.SetPropertyControlValue(PropertyNames.AlphaOnly, ControlInfoPropertyNames.Description, "Только прозрачность");
                configUI.SetPropertyControlValue(PropertyNames.ForegroundOnly, ControlInfoPropertyNames.Description, "Только передний план");
                configUI.SetPropertyControlValue(PropertyNames.SwapColors, ControlInfoPropertyNames.Description, "Переключить цвета");
                configUI.SetPropertyControlValue(PropertyNames.UseBrushWidth, ControlInfoPropertyNames.DisplayName, "Толщина линии");
                configUI.SetPropertyControlValue(PropertyNames.GridType, ControlInfoPropertyNames.DisplayName, "Тип сетки");
                configUI.SetPropertyControlValue(PropertyNames.DrawMode, ControlInfoPropertyNames.DisplayName, "Способ построения");
                configUI.SetPropertyControlValue(PropertyNames.Variation, ControlInfoPropertyNames.Description, "Варианты исходного изображения (beta)");
                configUI.SetPropertyControlValue(PropertyNames.IncBrushWidth, ControlInfoPropertyNames.Description, "Увеличить ширину линии");

                PropertyControlInfo TypeProp = configUI.FindControlForPropertyName(PropertyNames.GridType);
                TypeProp.SetValueDisplayName(ListType.Grid, "Сетка");
                TypeProp.SetValueDisplayName(ListType.Checkers, "Шахматная доска");
                TypeProp.SetValueDisplayName(ListType.Dotter, "Кружок");

                PropertyControlInfo DescProp = configUI.FindControlForPropertyName(PropertyNames.DrawMode);
                DescProp.SetValueDisplayName(ListMode.Top_Left, "Сверху слева");
                DescProp.SetValueDisplayName(ListMode.Centered_on_lines, "От центра линий");
                DescProp.SetValueDisplayName(ListMode.Centered_on_aera, "От центра поверхности");
                DescProp.SetValueDisplayName(ListMode.Bottom_Right, "Снизу справа");
            }
            else
            {
                configUI.SetPropertyControlValue(PropertyNames.GridStepX, ControlInfoPropertyNames.DisplayName, "Horizontal step");
                configUI.SetPropertyControlValue(PropertyNames.GridStepY, ControlInfoPropertyNames.DisplayName, "Vertical step");
                configUI.SetPropertyControlValue(PropertyNames.Linked, ControlInfoPropertyNames.Description, "Same Step H/V");
                configUI.SetPropertyControlValue(PropertyNames.AlphaOnly, ControlInfoPropertyNames.Description, "Transparent only");
                configUI.SetPropertyControlValue(PropertyNames.ForegroundOnly, ControlInfoPropertyNames.Description, "Foreground only");
                configUI.SetPropertyControlValue(PropertyNames.SwapColors, ControlInfoPropertyNames.Description, "Swap colors");
                configUI.SetPropertyControlValue(PropertyNames.UseBrushWidth, ControlInfoPropertyNames.DisplayName, "Line width");
                configUI.SetPropertyControlValue(PropertyNames.GridType, ControlInfoPropertyNames.DisplayName, "Grid type");
                configUI.SetPropertyControlValue(PropertyNames.Variation, ControlInfoPropertyNames.Description, "Variation on source image (beta)");
                configUI.SetPropertyControlValue(PropertyNames.IncBrushWidth, ControlInfoPropertyNames.Description, "Add line width");
                configUI.SetPropertyControlValue(PropertyNames.DrawMode, ControlInfoPropertyNames.DisplayName, "Draw Mode");

                PropertyControlInfo TypeProp = configUI.FindControlForPropertyName(PropertyNames.GridType);
                TypeProp.SetValueDisplayName(ListType.Grid, "Grid");
                TypeProp.SetValueDisplayName(ListType.Checkers, "Checker");
                TypeProp.SetValueDisplayName(ListType.Dotter, "Dotters");

                PropertyControlInfo DescProp = configUI.FindControlForPropertyName(PropertyNames.DrawMode);
                DescProp.SetValueDisplayName(ListMode.Top_Left, "Top and left");
                DescProp.SetValueDisplayName(ListMode.Centered_on_lines, "Centered on lines");
                DescProp.SetValueDisplayName(ListMode.Centered_on_aera, "Centered on area");
                DescProp.SetValueDisplayName(ListMode.Bottom_Right, "Bottom and right");
            }
            return configUI;
        }

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            TGridStepX = newToken.GetProperty<Int32Property>(PropertyNames.GridStepX).Value;
            TGridStepY = newToken.GetProperty<Int32Property>(PropertyNames.GridStepY).Value;
            TUseBrushWidth = newToken.GetProperty<Int32Property>(PropertyNames.UseBrushWidth).Value;
            // A choice property holds its enum value as object, so it is cast to int to match the
            // switches in RenderRI.
            TGridType = (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.GridType).Value;
            TDrawMode = (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.DrawMode).Value;
            TLinked = newToken.GetProperty<BooleanProperty>(PropertyNames.Linked).Value;
            // Linked overrides whatever Y the token holds, so rendering uses equal steps even if
            // the token values differ.
            if (TLinked) TGridStepY = TGridStepX;
            TAlphaOnly = newToken.GetProperty<BooleanProperty>(PropertyNames.AlphaOnly).Value;
            TSwapColors = newToken.GetProperty<BooleanProperty>(PropertyNames.SwapColors).Value;
            TForegroundOnly = newToken.GetProperty<BooleanProperty>(PropertyNames.ForegroundOnly).Value;
            TVariation = newToken.GetProperty<BooleanProperty>(PropertyNames.Variation).Value;
            TIncBrushWidth = newToken.GetProperty<BooleanProperty>(PropertyNames.IncBrushWidth).Value;

            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
            System.Version v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            string vers = " V" + v.Major + "." + v.Minor + "." + v.Build + "." + v.Revision + "\n\n" + StaticDescription + "\n";
            props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + vers + "\n" + StaticCopyright;

            base.OnCustomizeConfigUIWindowProperties(props);
        }

        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            // Handles only the slice of rois from startIndex for length entries; each rectangle is
            // rendered on its own by RenderRI.
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Rectangle rect = rois[i];
                RenderRI(DstArgs.Surface, SrcArgs.Surface, rect);
            }
        }

        /// <summary>
        /// Renders one rectangle. Pattern geometry comes from the selection bounds and absolute
        /// pixel coordinates, not from the rectangle, so separately rendered rectangles line up
        /// into one pattern.
        /// </summary>
        private void RenderRI(Surface dst, Surface src, Rectangle rect)
        {
            int gridStepX = TGridStepX;
            int gridStepY = TGridStepY;
            bool alphaOnly = TAlphaOnly;
            bool foregroundOnly = TForegroundOnly;
            bool swapColors = TSwapColors;
            int useBrushWidth = TUseBrushWidth;
            bool incBrushWidth = TIncBrushWidth;
            bool TVar = TVariation;
            int gridType = TGridType;
            int TMode = TDrawMode;
            Rectangle select = src.Bounds;
            // Bounds of the selection; the centred and Bottom_Right modes measure from these,
            // anchoring the pattern to the selection.
            select = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            int Width = select.Right - select.Left;
            int Height = select.Bottom - select.Top;
            // Integer halves: a selection 101 pixels wide starting at 0 gives CenterX 50.
            int CenterX = Width / 2 + select.Left;
            int CenterY = Height / 2 + select.Top;
            ColorBgra col1;
            ColorBgra col2;
            ColorBgra col3;
            ColorBgra colS;
            ColorBgra colT;
            bool drawState = false;

            float brushWidth = useBrushWidth;
            float wBrushWidth = brushWidth;
            // With IncBrushWidth, Top_Left and Bottom_Right use half the width as their shift.
            // Width 2 at step 20 in Top_Left gives TX 1, so Grid columns 0, 19, 20, 39, 40 and so
            // on are lines; without it TX is 2 and the columns are 18, 19, 38, 39 and so on.
            if (incBrushWidth)
                wBrushWidth = brushWidth / 2;
            // Kept as float so odd widths keep the half: width 3 gives 1.5, and Checkers then
            // treats remainders 0, 1 and 19 at step 20 as line pixels.
            float halfBrushWidth = brushWidth / 2;
            // Checkers moves the centre by the truncated half width, so width 2 shifts CenterX and
            // CenterY by 1.
            if (gridType == (int)ListType.Checkers)
            {
                CenterX += (int)halfBrushWidth;
                CenterY += (int)halfBrushWidth;
            }
            // colS paints pattern pixels and colT the rest; Swap colors exchanges primary and
            // secondary.
            if (swapColors)
            {
                colS = EnvironmentParameters.SecondaryColor;
                colT = EnvironmentParameters.PrimaryColor;
            }
            else
            {
                colS = EnvironmentParameters.PrimaryColor;
                colT = EnvironmentParameters.SecondaryColor;
            }

            // The source is copied first so that rows not reached before a cancel still hold the
            // source image.
            for (int y = rect.Top; y < rect.Bottom; ++y)
                for (int x = rect.Left; x < rect.Right; ++x)
                    dst[x, y] = src[x, y];

            // Render roi
            for (int y = rect.Top; y < rect.Bottom; ++y)
            {
                if (IsCancelRequested) return;

                // Each row starts its colour history with the background colour and Fuzz at 0, so
                // the variation average never spans two rows.
                col2 = colT;
                col3 = colT;
                col1 = colT;
                int Fuzz = 0;
                int TY = 0;
                int offsetY = 0;
                // TY shifts rows for Grid and Checkers, and offsetY shifts Dotter cells. With
                // Top_Left, offsetY stays 0 and dot cells begin at multiples of the step.
                switch (TMode)
                {
                    case (int)ListMode.Top_Left:
                        TY = (int)wBrushWidth;
                        break;
                    // Lines straddle the centre row: CenterY 50 and width 2 give TY -49, so Grid
                    // draws rows 49 and 50 and every 20th row from them at step 20.
                    case (int)ListMode.Centered_on_lines:
                        TY = -(int)(CenterY - brushWidth / 2);
                        offsetY = -CenterY;
                        break;
                    // Half a step is added so the centre falls mid-cell: CenterY 50, width 2 and
                    // step 20 give TY -39, with lines on rows 39, 40, 59 and 60, and offsetY -40,
                    // which puts a dot centre on row 50.
                    case (int)ListMode.Centered_on_aera:
                        TY = -(int)(CenterY - brushWidth / 2 - gridStepY / 2f);
                        offsetY = -(int)(CenterY - gridStepY / 2f);
                        break;
                    // Lines are placed back from the selection's bottom edge. Bottom 110, step 20
                    // and width 2 with IncBrushWidth give TY -89, so rows 109 and 110 and every
                    // 20th row before them are drawn.
                    case (int)ListMode.Bottom_Right:
                        TY = -(int)(select.Bottom - wBrushWidth - gridStepY);
                        offsetY = -(select.Bottom - gridStepY);
                        break;
                }

                for (int x = rect.Left; x < rect.Right; ++x)
                {
                    int TX = 0;
                    int offsetX = 0;
                    switch (TMode)
                    {
                        case (int)ListMode.Top_Left:
                            TX = (int)wBrushWidth;
                            break;
                        case (int)ListMode.Centered_on_lines:
                            TX = -(int)(CenterX - brushWidth / 2);
                            offsetX = -CenterX;
                            break;
                        case (int)ListMode.Centered_on_aera:
                            TX = -(int)(CenterX - brushWidth / 2 - gridStepX / 2f);
                            offsetX = -(int)(CenterX - gridStepX / 2f);
                            break;
                        // With Right 110 and step 20, offsetX is -90, so Dotter centres its last
                        // dot column at x 100, half a step from the edge.
                        case (int)ListMode.Bottom_Right:
                            TX = -(int)(select.Right - wBrushWidth - gridStepX);
                            offsetX = -(select.Right - gridStepX);

                            break;
                    }

                    // Center use full Step
                    int Huge = (Width / gridStepX + 2) * gridStepX;
                    // Huge and HugY are whole multiples of the step larger than the selection
                    // size; for example width 100 and step 20 give 140. Adding them leaves the
                    // remainder modulo the step unchanged and lifts offset coordinates that the
                    // modes can make negative above zero for pixels in the selection, since C# /
                    // and % truncate toward zero on negatives.
                    int HugY = (Height / gridStepY + 2) * gridStepY;
                    // Rolling average of subsequent colours for drawing
                    col3 = col2;
                    col2 = col1;
                    // col2 holds the previous pixel's source colour because col1 is reset to the
                    // source sample after each pixel is written.
                    col1 = src.GetBilinearSample(x, y);
                    // Fuzz counts the real samples in the history; it stops at 2.
                    if (Fuzz < 2) Fuzz++;

                    drawState = false;
                    switch (gridType)
                    {
                        case (int)ListType.Grid:
                            drawState = false;
                            // Each multiple of the step, less the TX or TY shift, covers the
                            // brushWidth pixels starting at it in x or in y. At width 0 no test
                            // runs, so nothing is marked.
                            for (int i = 0; i < brushWidth; i++)
                            {
                                if ((x + TX - i) % (gridStepX) == 0 || (y + TY - i) % (gridStepY) == 0)
                                    drawState = true;
                            }
                            break;
                        case (int)ListType.Checkers:
                            // Cell state comes from the parity of the column and row cell indices,
                            // each flipping it. Pixels within half a line width of a cell edge, in
                            // x and separately in y, flip it again, so lines invert the cell
                            // colour and a crossing of two lines flips back.
                            drawState = true;

                            if ((Huge + x + TX) / gridStepX % 2 == 0) drawState = false;
                            if ((HugY + y + TY) / gridStepY % 2 == 0) drawState = !drawState;
                            if (brushWidth > 0)
                            {
                                // Width 2 gives halfBrushWidth 1, so at step 20 remainders 0 and
                                // 19 flip the state: a two-pixel line at each cell edge.
                                int testX = (Huge + x + TX) % gridStepX;
                                if (testX < halfBrushWidth || (gridStepX - testX <= halfBrushWidth))
                                    drawState = !drawState;
                                int testY = (HugY + y + TY) % gridStepY;
                                if (testY < halfBrushWidth || (gridStepY - testY <= halfBrushWidth))
                                    drawState = !drawState;
                            }
                            break;
                        case (int)ListType.Dotter:
                            drawState = false;
                            // Without Variation, MOY is 1 and MODFZ is 2, so the dot centre sits
                            // half a step into the cell and the radius limit is that half step
                            // less half the width. Step 20 and width 2 draw pixels whose rounded
                            // distance from the centre is below 9.
                            float MOY = 1;
                            float MODFZ = 2;
                            if (TVar)
                            {
                                // Average brightness of the real samples, scaled below 1 by
                                // dividing by Fuzz, by three channels and by 256. With MODFZ 1.5
                                // it sets both centre and radius: two white pixels at step 20 give
                                // MOY about 0.996 and X about 13.3, while black gives 0 and no
                                // dot.
                                MOY = col1.R + col1.G + col1.B;
                                if (Fuzz > 1)
                                    MOY = MOY + col2.R + col2.G + col2.B;
                                if (Fuzz > 2)
                                    MOY = MOY + col3.R + col3.G + col3.B;

                                MOY = MOY / Fuzz / 3 / 256;
                                MODFZ = 1.5f;
                            }
                            float X = MOY * gridStepX / MODFZ;
                            float Y = MOY * gridStepY / MODFZ;
                            // Position inside the cell minus the centre; Dotter anchors cells with
                            // offsetX and offsetY rather than TX and TY.
                            float DX = (Huge + x + offsetX) % gridStepX - X;
                            float DY = (HugY + y + offsetY) % gridStepY - Y;
                            // Distance is rounded by adding .5 before truncation, and it must pass
                            // both limits, so unequal steps give a dot bounded by the smaller one.
                            int l = (int)(.5 + Math.Sqrt(DX * DX + DY * DY));

                            if (l < X - brushWidth / 2 && l < Y - brushWidth / 2)
                                drawState = true;
                            break;
                    }
                    // Pattern pixels take colS; AlphaOnly keeps the source RGB and sets only the
                    // alpha.
                    if (drawState)
                    {
                        if (!alphaOnly)
                        {
                            col1.R = colS.R;
                            col1.G = colS.G;
                            col1.B = colS.B;
                        }
                        col1.A = colS.A;
                    }
                    else if (!foregroundOnly)
                    {
                        if (!alphaOnly)
                        {
                            col1.R = colT.R;
                            col1.G = colT.G;
                            col1.B = colT.B;
                        }
                        col1.A = colT.A;
                    }
                    dst[x, y] = col1;
                    // The rolling average goes on over the source's colours, not the drawn ones.
                    col1 = src.GetBilinearSample(x, y);
                }
            }
        }
    }
}
