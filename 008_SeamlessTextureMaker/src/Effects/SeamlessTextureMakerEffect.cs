/*
 * Implements a Paint.NET distort effect that remaps each pixel of the selection to another source
 * pixel so the result tiles, optionally blending the moved pixel with the pixel already there. The
 * host builds the options from OnCreatePropertyCollection and OnCreateConfigUI, and the chosen
 * values are copied into fields in OnSetRenderInfo. The host then calls OnRender for batches of
 * rectangles, and each rectangle goes to RenderRI. RenderRI reads only the source surface and
 * writes only the destination, so the rectangles need no particular order. PluginSupportInfo and
 * the Static* properties supply names, text and the icon, with French and Russian variants.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System.Runtime.Remoting.Messaging;
using System.Globalization;

namespace SeamlessTextureMaker.Effects
{
    /// <summary>
    /// Supplies the plugin metadata the host shows; the attribute on SeamlessTextureMakerEffect
    /// links it to the effect.
    /// </summary>
    public class PluginSupportInfo : IPluginSupportInfo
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
                return ((AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            }
        }

        public string DisplayName
        {
            get
            {
                return ((AssemblyProductAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
            }
        }

        public Version Version
        {
            get
            {
                // Reports the assembly version, the same value the config window's help text
                // spells out.
                return GetType().Assembly.GetName().Version;
            }
        }

        public Uri WebsiteUri
        {
            get
            {
                return new Uri("http://forums.getpaint.net/index.php?showtopic=4591");
            }
        }

        public string plugin_browser_Keywords
        {
            get
            {
                // Matches the exact culture name, so only the neutral names "fr" and "ru" hit a
                // case; a specific culture such as "fr-FR" gets the default list. Keywords are
                // separated by '|'.
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "outil|texture|" + "assistant|sans bord|sans couture|répétitif|sans fin";
                    case "ru":
                        return "ru|Создание бесшовных текстур|" + "seamless|texture|maker|helper|repeatable|endless|tool";
                    default:
                        return "seamless|texture|" + "maker|helper|repeatable|endless|tool";
                }
            }
        }

        public string plugin_browser_Description
        {
            get
            {
                // Uses the same exact culture-name match as the keywords; the Russian case returns
                // the same text as the default.
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "Assistant pour créer des texture sans fin, sans couture.";
                    case "ru":
                        return "Helper to create repeatable texture.";
                    default:
                        return "Helper to create repeatable texture.";
                }
            }
        }
    }

    /// <summary>
    /// The DisplayName given here is fixed text, separate from the culture-dependent StaticName
    /// passed to the base constructor.
    /// </summary>
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Seamless Texture Maker")]
    public sealed class SeamlessTextureMakerEffect
        : PropertyBasedEffect
    {
        /// <summary>
        /// Option values copied from the config token in OnSetRenderInfo and read by RenderRI for
        /// every pixel; each int holds the ordinal of the matching enum (ChoiceList, AxisList,
        /// FlipList, TranspList).
        /// </summary>
        int vChoice;
        int vAxis;
        int vFlip;
        bool vAlpha;
        int vTransp;

        public static string StaticName
        {
            get
            {
                // CICC holds the UI culture's English name, so this matches only when that name is
                // exactly "French" or "Russian", unlike StaticDescription, which tests the culture
                // code.
                if (CICC == "French")
                    return "Créer une texture sans bord"; //Create seamless texture
                if (CICC == "Russian")
                    return "Создание бесшовных текстур";
                return "Seamless Texture Maker";
            }
        }

        public static string StaticDescription
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "Assistant pour créer des texture sans fin, sans couture.";
                    case "ru":
                        return "Helper to create repeatable texture.";
                    default:
                        return "Helper to create repeatable texture.";
                }
            }
        }

        public static string StaticCopyright
        {
            get
            {
                if (CICC == "French")
                    return "Copyright ©2017 par MelraRio\nTous droits réservés.";
                if (CICC == "Russian")
                    return "Copyright ©MelraRio, 2017\nВсе права защищены.";
                return "Copyright ©2017 by MelraRio\nAll rights reserved.";
            }
        }

        public static Bitmap StaticImage
        {
            get
            {
                // Loaded through the generated Resource class and handed to the base constructor
                // as the menu icon.
                return SeamlessTextureMaker.Resource.Icon;
            }
        }

        /// <summary>
        /// Places the effect in the Distort submenu; EffectFlags.Configurable makes the host show
        /// the dialog built by OnCreateConfigUI before rendering.
        /// </summary>
        public SeamlessTextureMakerEffect()
            : base(StaticName, StaticImage, SubmenuNames.Distort, EffectFlags.Configurable)
        {
        }

        /// <summary>
        /// Set once by the static initializer, which runs before StaticName is first read in the
        /// constructor's base call, so the value reflects the UI culture at first use of the type
        /// and is not refreshed later.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;

        protected override PropertyCollection OnCreatePropertyCollection()
        {
            // Defaults are Mirror mode, both axes, no flip, transparent pixels left transparent,
            // and alpha excluded from blending.
            List<Property> props = new List<Property>();
            props.Add(StaticListChoiceProperty.CreateForEnum<ChoiceList>(PropertyNames.Choice, ChoiceList.Mirror, false));
            props.Add(StaticListChoiceProperty.CreateForEnum<AxisList>(PropertyNames.Axis, AxisList.Both, false));
            props.Add(StaticListChoiceProperty.CreateForEnum<FlipList>(PropertyNames.Flip, FlipList.No, false));
            props.Add(StaticListChoiceProperty.CreateForEnum<TranspList>(PropertyNames.Transp, TranspList.transp, false));
            props.Add(new BooleanProperty(PropertyNames.Alpha, false));
            return new PropertyCollection(props);
        }

        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            // Starts from the default controls and overrides only labels and choice texts, picked
            // by the same CICC test as StaticName, with English as the fallback branch.
            ControlInfo configUI = CreateDefaultConfigUI(props);
            if (CICC == "French")
            {
                configUI.SetPropertyControlValue(PropertyNames.Choice, ControlInfoPropertyNames.DisplayName, "Choisir le mode");
                PropertyControlInfo ces = configUI.FindControlForPropertyName(PropertyNames.Choice);
                ces.SetValueDisplayName(ChoiceList.Mirror, "Miroir sur les axes (réduction)");
                ces.SetValueDisplayName(ChoiceList.Rotate, "Copie avec rotation (réduction)");
                ces.SetValueDisplayName(ChoiceList.Lighten, "Normal+Découpage fusion claire");
                ces.SetValueDisplayName(ChoiceList.Average, "Normal+Découpage fusion moyenne");
                ces.SetValueDisplayName(ChoiceList.Darken, "Normal+Découpage fusion sombre");
                ces.SetValueDisplayName(ChoiceList.Cut, "Découpage seul");

                configUI.SetPropertyControlValue(PropertyNames.Axis, ControlInfoPropertyNames.DisplayName, "Choisir l'axe (les axes) de symétrie");
                PropertyControlInfo ces2 = configUI.FindControlForPropertyName(PropertyNames.Axis);
                ces2.SetValueDisplayName(AxisList.Both, "Les deux horizontal et vertical");
                ces2.SetValueDisplayName(AxisList.Horiz, "Horizontal");
                ces2.SetValueDisplayName(AxisList.Verti, "Vertical");
                ces2.SetValueDisplayName(AxisList.Diag1, "Diagonal (en haut à gauche)");
                ces2.SetValueDisplayName(AxisList.Diag2, "Diagonal (en haut à droite)");

                configUI.SetPropertyControlValue(PropertyNames.Flip, ControlInfoPropertyNames.DisplayName, "Inverser la sélection");
                PropertyControlInfo ces3 = configUI.FindControlForPropertyName(PropertyNames.Flip);
                ces3.SetValueDisplayName(FlipList.No, "Non");
                ces3.SetValueDisplayName(FlipList.Both, "Les deux");
                ces3.SetValueDisplayName(FlipList.Horizontal, "Horizontal");
                ces3.SetValueDisplayName(FlipList.Vertical, "Vertical");

                configUI.SetPropertyControlValue(PropertyNames.Transp, ControlInfoPropertyNames.DisplayName, "La transparence est...");
                PropertyControlInfo ces4 = configUI.FindControlForPropertyName(PropertyNames.Transp);
                ces4.SetValueDisplayName(TranspList.transp, "transparente");
                ces4.SetValueDisplayName(TranspList.primcol, "remplacée par la couleur primaire");
                ces4.SetValueDisplayName(TranspList.secdcol, "remplacée par la couleur secondaire");
                ces4.SetValueDisplayName(TranspList.black, "remplacée par du noir");
                ces4.SetValueDisplayName(TranspList.white, "remplacée par du blanc");
                ces4.SetValueDisplayName(TranspList.original, "comme l'image originale");

                // The checkbox text goes into Description while the label above the checkbox is
                // cleared; the other two branches do the same.
                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.DisplayName, string.Empty);
                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.Description, "Inclure les points transparents");
            }
            else if (CICC == "Russian")
            {
                configUI.SetPropertyControlValue(PropertyNames.Choice, ControlInfoPropertyNames.DisplayName, "Выбор режима");
                PropertyControlInfo ces = configUI.FindControlForPropertyName(PropertyNames.Choice);
                ces.SetValueDisplayName(ChoiceList.Mirror, "Зеркальное отображение по осям (уменьшение)");
                ces.SetValueDisplayName(ChoiceList.Rotate, "Копирование и поворот (уменьшение)");
                ces.SetValueDisplayName(ChoiceList.Lighten, "Нормальный+разрезы (наложение: замена светлым)");
                ces.SetValueDisplayName(ChoiceList.Average, "Нормальный+разрезы (наложение: усреднение)");
                ces.SetValueDisplayName(ChoiceList.Darken, "Нормальный+разрезы (наложение: замена темным)");
                ces.SetValueDisplayName(ChoiceList.Cut, "Только разрезы");

                configUI.SetPropertyControlValue(PropertyNames.Axis, ControlInfoPropertyNames.DisplayName, "Выбор оси (осей) симметрии");
                PropertyControlInfo ces2 = configUI.FindControlForPropertyName(PropertyNames.Axis);
                ces2.SetValueDisplayName(AxisList.Both, "Горизонталь и вертикаль");
                ces2.SetValueDisplayName(AxisList.Horiz, "Горизонталь");
                ces2.SetValueDisplayName(AxisList.Verti, "Вертикаль");
                ces2.SetValueDisplayName(AxisList.Diag1, "Диагональ (сверху слева)");
                ces2.SetValueDisplayName(AxisList.Diag2, "Диагональ (сверху справа)");

                configUI.SetPropertyControlValue(PropertyNames.Flip, ControlInfoPropertyNames.DisplayName, "Инвертировать выбор");
                PropertyControlInfo ces3 = configUI.FindControlForPropertyName(PropertyNames.Flip);
                ces3.SetValueDisplayName(FlipList.No, "Нет");
                ces3.SetValueDisplayName(FlipList.Both, "По горизонтали и вертикали");
                ces3.SetValueDisplayName(FlipList.Horizontal, "По горизонтали");
                ces3.SetValueDisplayName(FlipList.Vertical, "По вертикали");

                configUI.SetPropertyControlValue(PropertyNames.Transp, ControlInfoPropertyNames.DisplayName, "Заполнение прозрачных пикселей");
                PropertyControlInfo ces4 = configUI.FindControlForPropertyName(PropertyNames.Transp);
                ces4.SetValueDisplayName(TranspList.transp, "Прозрачность");
                ces4.SetValueDisplayName(TranspList.primcol, "Основной цвет");
                ces4.SetValueDisplayName(TranspList.secdcol, "Дополнительный цвет");
                ces4.SetValueDisplayName(TranspList.black, "Черный цвет");
                ces4.SetValueDisplayName(TranspList.white, "Белый цвет");
                ces4.SetValueDisplayName(TranspList.original, "Исходное изображение");

                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.DisplayName, string.Empty);
                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.Description, "Включить прозрачные пиксели");

            }
            else
            {
                configUI.SetPropertyControlValue(PropertyNames.Choice, ControlInfoPropertyNames.DisplayName, "Choose the mode");
                PropertyControlInfo ces = configUI.FindControlForPropertyName(PropertyNames.Choice);
                ces.SetValueDisplayName(ChoiceList.Mirror, "Mirror on the axis (reduce)");
                ces.SetValueDisplayName(ChoiceList.Rotate, "Copy and rotate (reduce)");
                ces.SetValueDisplayName(ChoiceList.Lighten, "Normal+Cut blend Lighten");
                ces.SetValueDisplayName(ChoiceList.Average, "Normal+Cut blend Average");
                ces.SetValueDisplayName(ChoiceList.Darken, "Normal+Cut blend Darken");
                ces.SetValueDisplayName(ChoiceList.Cut, "Only cut (aka seamless texture helper)");

                configUI.SetPropertyControlValue(PropertyNames.Axis, ControlInfoPropertyNames.DisplayName, "Choose the axis of symmetry");
                PropertyControlInfo ces2 = configUI.FindControlForPropertyName(PropertyNames.Axis);
                ces2.SetValueDisplayName(AxisList.Both, "Both horizontal and vertical");
                ces2.SetValueDisplayName(AxisList.Horiz, "Horizontal");
                ces2.SetValueDisplayName(AxisList.Verti, "Vertical");
                ces2.SetValueDisplayName(AxisList.Diag1, "Diagonal (from top left)");
                ces2.SetValueDisplayName(AxisList.Diag2, "Diagonal (from top right)");

                configUI.SetPropertyControlValue(PropertyNames.Flip, ControlInfoPropertyNames.DisplayName, "Flip the selection");

                configUI.SetPropertyControlValue(PropertyNames.Transp, ControlInfoPropertyNames.DisplayName, "Transparent pixel is...");
                PropertyControlInfo ces3 = configUI.FindControlForPropertyName(PropertyNames.Transp);
                ces3.SetValueDisplayName(TranspList.transp, "transparent");
                ces3.SetValueDisplayName(TranspList.primcol, "replaced by primary color");
                ces3.SetValueDisplayName(TranspList.secdcol, "replaced by secondary color");
                ces3.SetValueDisplayName(TranspList.black, "replaced by black");
                ces3.SetValueDisplayName(TranspList.white, "replaced by white");
                ces3.SetValueDisplayName(TranspList.original, "as original image");

                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.DisplayName, string.Empty);
                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.Description, "Include transparent pixels");

            }

            // Applied after the culture branches so every language gets radio buttons for the axis
            // and flip choices; Choice and Transp keep the default control.
            configUI.SetPropertyControlType(PropertyNames.Axis, PropertyControlType.RadioButton);
            configUI.SetPropertyControlType(PropertyNames.Flip, PropertyControlType.RadioButton);
            return configUI;
        }

        /// <summary>
        /// Declaration order matters: RenderRI compares the int casts of these values, so
        /// reordering members changes which mode a stored value selects.
        /// </summary>
        enum ChoiceList { Mirror, Rotate, Lighten, Average, Darken, Cut }
        enum AxisList { Both, Horiz, Verti, Diag1, Diag2 }
        enum FlipList { No, Horizontal, Vertical, Both }
        enum TranspList { transp, primcol, secdcol, black, white, original }
        /// <summary>
        /// Keys for the five properties, shared by the property collection, the UI setup and the
        /// token lookups in OnSetRenderInfo.
        /// </summary>
        enum PropertyNames { Choice, Axis, Alpha, Flip, Transp }

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            // Copies the chosen options into fields before rendering so RenderRI can test plain
            // ints per pixel; each boxed enum value unboxes to its int ordinal.
            vChoice = (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.Choice).Value;
            vAxis = (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.Axis).Value;
            vFlip = (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.Flip).Value;
            vAlpha = newToken.GetProperty<BooleanProperty>(PropertyNames.Alpha).Value;
            vTransp = (int)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.Transp).Value;
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
            Version myVersion = Assembly.GetExecutingAssembly().GetName().Version;
            string version = " V" + myVersion.Major + "."
                    + myVersion.Minor + "."
                    + myVersion.Build + "."
                    + myVersion.Revision + "\n\n" + StaticDescription + "\n";

            props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + version + "\n" + StaticCopyright;
            base.OnCustomizeConfigUIWindowProperties(props);
        }


        /// <summary>
        /// Each rectangle in the slice [startIndex, startIndex + length) of rois is rendered on its
        /// own.
        /// </summary>
        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            for (int i = startIndex; i < startIndex + length; ++i)
            {
                Rectangle rect = rois[i];
                RenderRI(DstArgs.Surface, SrcArgs.Surface, rect);
            }
        }

        /// <summary>
        /// Maps every pixel of rect to a source point (x, y) within the selection bounds, reads
        /// that pixel and the unmoved pixel src[i, j], replaces fully transparent colors by the
        /// Transp choice, and writes the chosen or blended color to dst[i, j]. The steps run in a
        /// fixed order: diagonal transpose, mode mapping, single-axis override, flip, mask check,
        /// transparency, blend.
        /// </summary>
        private void RenderRI(Surface dst, Surface src, Rectangle rect)
        {
            // The selection shape and its bounding box are fetched again for each rectangle; mask
            // decides later whether a remapped point may be read, and selection supplies the
            // bounds for all coordinate math.
            PdnRegion mask = EnvironmentParameters.GetSelection(src.Bounds);
            Rectangle selection = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();

            // Half the selection width and height, rounded down; e.g. a 100x60 selection at (0, 0)
            // gives middleX 50 and middleY 30, and the halves are measured from selection.Left and
            // selection.Top.
            int middleX = (selection.Right - selection.Left) / 2;
            int middleY = (selection.Bottom - selection.Top) / 2;
            // Aspect ratios of the half-selection, used to stretch coordinates when rows and
            // columns trade places; for 100x60 these are about 1.667 and 0.6.
            float rationWidthHeight = (float)middleX / (float)middleY;
            float rationHeigthWidth = (float)middleY / (float)middleX;
            ColorBgra PrimaryColor = EnvironmentParameters.PrimaryColor;
            ColorBgra SecondaryColor = EnvironmentParameters.SecondaryColor;
            // Opaque fill colors for the black and white transparency choices.
            ColorBgra BlackColor = ColorBgra.FromBgra(0, 0, 0, 255);
            ColorBgra WhiteColor = ColorBgra.FromBgra(255, 255, 255, 255);
            ColorBgra newColor0, newColor1, newColor2;
            int x = 0;
            int y = 0;
            int onSymX = 0;
            int onSymY = 0;
            for (int j = rect.Top; j < rect.Bottom; ++j)
            {
                // Checked once per row, so a cancelled render stops partway and leaves the rest of
                // the rectangle unwritten.
                if (IsCancelRequested)
                    return;

                for (int i = rect.Left; i < rect.Right; ++i)
                {
                    // onSymX/onSymY is the point fed to the mode mapping; it stays (i, j) unless a
                    // diagonal axis is chosen.
                    onSymX = i;
                    onSymY = j;

                    // Reflects across the diagonal from the selection's top left, scaling each
                    // offset by the aspect ratio so the transposed point stays inside the
                    // selection. In the 100x60 example, pixel (20, 30) gives onSymX = (int)(30 *
                    // 1.667 + 0.5) = 50 and onSymY = (int)(20 * 0.6 + 0.5) = 12.
                    if (vAxis == (int)AxisList.Diag1)
                    {
                        onSymX = (int)((float)(j - selection.Top) * rationWidthHeight + 0.5f) + selection.Left;
                        onSymY = (int)((float)(i - selection.Left) * rationHeigthWidth + 0.5f) + selection.Top;
                    }

                    if (vAxis == (int)AxisList.Diag2)
                    {
                        // Same transpose as Diag1, except the row term counts columns back from
                        // rect.Right, which turns the diagonal the other way.
                        onSymX = (int)((float)(j - selection.Top) * rationWidthHeight + 0.5f) + selection.Left;
                        onSymY = (int)((float)(rect.Right - i - 1) * rationHeigthWidth + 0.5f) + selection.Top;
                    }

                    // Starts from the possibly transposed point; the mode branches below replace x
                    // and y.
                    x = onSymX;
                    y = onSymY;
                    // Mirror squeezes the whole selection into each half and reflects it into the
                    // other: with a 100-wide selection at left 0, column 10 reads column 20, and
                    // column 70 reads (99 - 70) * 2 = 58. Rows work the same way with middleY. The
                    // final else branch, taken by Cut and the three blend modes, shifts by half
                    // the selection instead, so column 10 reads 60 and column 70 reads 20. This
                    // swaps the quadrants and brings the outer edges to the middle.
                    if (vChoice == (int)ChoiceList.Mirror)
                    {
                        //X
                        if (onSymX < middleX + selection.Left)
                            x = (int)((onSymX - selection.Left) * 2f + selection.Left);
                        else x = (selection.Right - 1 - onSymX) * 2 + selection.Left;

                        //Y
                        if (onSymY < middleY + selection.Top)
                            y = (int)((onSymY - selection.Top) * 2f + selection.Top);
                        else y = (selection.Bottom - 1 - onSymY) * 2 + selection.Top;
                    }
                    else if (vChoice == (int)ChoiceList.Rotate)
                    {
                        //quadrant 1
                        if (onSymX < middleX + selection.Left && onSymY < middleY + selection.Top)
                        {
                            // For Rotate, the four quadrant tests split the selection at (middleX,
                            // middleY), and every pixel meets exactly one of them. Each quadrant
                            // shows the whole selection at half size; this top-left one is a plain
                            // 2x downscale, so (10, 10) reads (20, 20).
                            x = (int)((onSymX - selection.Left) * 2d + selection.Left);
                            y = (int)((onSymY - selection.Top) * 2d + selection.Top);
                        }
                        //quadrant 2
                        if (onSymX < middleX + selection.Left && onSymY >= middleY + selection.Top)
                        {
                            // In the bottom-left quadrant, rows feed x and columns counted back
                            // from the middle feed y, giving a quarter turn; the ratios rescale
                            // because the quadrant's width and height trade places. In the 100x60
                            // example, (0, 30) reads (0, 58) and (49, 59) reads (96, 0).
                            x = (int)((onSymY - (middleY + selection.Top)) * 2d / rationHeigthWidth) + selection.Left;
                            y = (int)(((middleX + selection.Left - 1) - onSymX) * 2d / rationWidthHeight) + selection.Top;
                        }
                        //quadrant 3
                        if (onSymX >= middleX + selection.Left && onSymY >= middleY + selection.Top)
                        {
                            // In the bottom-right quadrant, both coordinates are counted back from
                            // the far edges and doubled, giving a half turn; (99, 59) reads (0,
                            // 0).
                            x = (selection.Right - 1 - onSymX) * 2 + selection.Left;
                            y = (selection.Bottom - 1 - onSymY) * 2 + selection.Top;
                        }
                        //quadrant 4
                        if (onSymX >= middleX + selection.Left && onSymY < middleY + selection.Top)
                        {
                            // The top-right quadrant uses the opposite quarter turn to the
                            // bottom-left one: x comes from the row counted back from the middle,
                            // and y comes from the column past the middle.
                            x = (int)((middleY + selection.Top - 1 - onSymY) * 2d / rationHeigthWidth) + selection.Left;
                            y = (int)((onSymX - (middleX + selection.Left)) * 2d / rationWidthHeight) + selection.Top;
                        }
                    }
                    else
                    {
                        //X
                        if (onSymX < middleX + selection.Left)
                            x += middleX;
                        else x -= middleX;

                        //Y
                        if (onSymY < middleY + selection.Top)
                            y += middleY;
                        else y -= middleY;
                    }

                    // Horiz keeps the original column and Verti keeps the original row, so only
                    // the other coordinate stays remapped; these overrides come after the mode
                    // mapping and before the flip.
                    if (vAxis == (int)AxisList.Horiz)
                        x = i;
                    if (vAxis == (int)AxisList.Verti)
                        y = j;

                    // Horizontal (or Both) reflects the row within the selection: in a 60-tall
                    // selection at top 0, y = 10 becomes 49. Vertical (or Both) reflects the
                    // column the same way.
                    if (vFlip == (int)FlipList.Horizontal || vFlip == (int)FlipList.Both)
                        y = selection.Top + selection.Bottom - 1 - y;

                    if (vFlip == (int)FlipList.Vertical || vFlip == (int)FlipList.Both)
                        x = selection.Left + selection.Right - 1 - x;

                    // A remapped point outside the selection shape, possible inside the bounding
                    // box of a non-rectangular selection, makes the pixel fall back to its own
                    // source color.
                    if (mask.IsVisible(x, y))
                        newColor0 = src[x, y];
                    else newColor0 = src[i, j];

                    // For a fully transparent moved pixel, the Transp choice picks a replacement.
                    // The transp choice leaves the pixel as it is, and original falls back to the
                    // unmoved pixel src[i, j], which may itself be transparent.
                    if (newColor0.A == 0)
                    {
                        if (vTransp == (int)TranspList.primcol)
                            newColor0 = PrimaryColor;
                        else if (vTransp == (int)TranspList.secdcol)
                            newColor0 = SecondaryColor;
                        else if (vTransp == (int)TranspList.black)
                            newColor0 = BlackColor;
                        else if (vTransp == (int)TranspList.white)
                            newColor0 = WhiteColor;
                        else if (vTransp == (int)TranspList.original)
                            newColor0 = newColor0 = src[i, j];
                    }


                    // newColor1 is the unmoved pixel, the second blend input, with the same
                    // transparent replacement rules.
                    newColor1 = src[i, j];
                    if (newColor1.A == 0)
                    {
                        if (vTransp == (int)TranspList.primcol)
                            newColor1 = PrimaryColor;
                        else if (vTransp == (int)TranspList.secdcol)
                            newColor1 = SecondaryColor;
                        else if (vTransp == (int)TranspList.black)
                            newColor1 = BlackColor;
                        else if (vTransp == (int)TranspList.white)
                            newColor1 = WhiteColor;
                        else if (vTransp == (int)TranspList.original)
                            newColor1 = newColor1 = src[i, j];
                    }

                    // newColor2 starts as the same unmoved pixel, so any channel a blend leaves
                    // untouched (alpha when vAlpha is false) keeps that pixel's value.
                    newColor2 = src[i, j];
                    if (newColor2.A == 0)
                    {
                        if (vTransp == (int)TranspList.primcol)
                            newColor2 = PrimaryColor;
                        else if (vTransp == (int)TranspList.secdcol)
                            newColor2 = SecondaryColor;
                        else if (vTransp == (int)TranspList.black)
                            newColor2 = BlackColor;
                        else if (vTransp == (int)TranspList.white)
                            newColor2 = WhiteColor;
                        else if (vTransp == (int)TranspList.original)
                            newColor2 = newColor2 = src[i, j];
                    }

                    // Mirror, Rotate and Cut output the moved pixel unchanged; the blend modes
                    // combine it channel by channel with the unmoved one.
                    if (vChoice == (int)ChoiceList.Mirror || vChoice == (int)ChoiceList.Rotate || vChoice == (int)ChoiceList.Cut)
                        newColor2 = newColor0;

                    else if (vChoice == (int)ChoiceList.Lighten)
                    {
                        // Lighten takes the larger value of each color channel; alpha joins only
                        // when the Alpha checkbox is set.
                        newColor2.R = (byte)Math.Max(newColor0.R, newColor1.R);
                        newColor2.G = (byte)Math.Max(newColor0.G, newColor1.G);
                        newColor2.B = (byte)Math.Max(newColor0.B, newColor1.B);
                        if (vAlpha)
                            newColor2.A = (byte)Math.Max(newColor0.A, newColor1.A);
                    }
                    else if (vChoice == (int)ChoiceList.Average)
                    {
                        // Average adds 0.5 before halving and then truncates, so 100 and 101 give
                        // 201.5 / 2 = 100.75, stored as 100. The largest case, 255 + 255, gives
                        // 255.25, which still fits in a byte.
                        newColor2.R = (byte)((float)(newColor0.R + newColor1.R + 0.5f) / 2f);
                        newColor2.G = (byte)((float)(newColor0.G + newColor1.G + 0.5f) / 2f);
                        newColor2.B = (byte)((float)(newColor0.B + newColor1.B + 0.5f) / 2f);
                        if (vAlpha)
                            newColor2.A = (byte)((float)(newColor0.A + newColor1.A + 0.5f) / 2f);
                    }
                    else if (vChoice == (int)ChoiceList.Darken)
                    {
                        // Darken takes the smaller value of each channel, and again includes alpha
                        // only when vAlpha is set.
                        newColor2.R = (byte)Math.Min(newColor0.R, newColor1.R);
                        newColor2.G = (byte)Math.Min(newColor0.G, newColor1.G);
                        newColor2.B = (byte)Math.Min(newColor0.B, newColor1.B);
                        if (vAlpha)
                            newColor2.A = (byte)Math.Min(newColor0.A, newColor1.A);
                    }

                    // Only dst is written and src stays untouched, so later pixels and other
                    // rectangles still read the original image.
                    dst[i, j] = newColor2;
                }
            }
        }
    }
}
