/*
 * Renders a glossy button centred in the selection: a rounded rectangle with a vertical gradient
 * fill, a line of text in a chosen font, a white highlight near the top and an outline.
 * OnCreatePropertyCollection defines the settings, taking colour defaults from the palette and the
 * font list from the installed fonts that have a regular style. OnCreateConfigUI labels them in
 * French, Russian or English according to CICC. OnSetRenderInfo copies the token's values into
 * private fields, and OnRender reads only those fields. For each rectangle it first copies the
 * source pixels, then redraws the whole button clipped to that rectangle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

namespace BoutonsEffect
{
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Buttons")]
    public sealed class BoutonsFx : PropertyBasedEffect
    {
        #region UICode
        /// <summary>
        /// Read once, when the type is initialised. Every text chooser below compares it with the
        /// exact strings "French" and "Russian", and any other culture name falls back to English.
        /// </summary>
        public static string CICC = System.Globalization.CultureInfo.CurrentUICulture.EnglishName;
        /// <summary>
        /// Keys shared by OnCreatePropertyCollection, OnCreateConfigUI and OnSetRenderInfo. The
        /// property values are stored and read back under these names.
        /// </summary>
        public enum PropertyNames
        {
            tfond,
            tcontour,
            tcouleurTexte,
            tpolice,
            tpoliceTaille,
            ttailleXBouton,
            ttailleYBouton,
            ttailleBord,
            troundX,
            troundY,
            Offset,
            tkeepRound,
            textBox
        }

        /// <summary>
        /// Replaced with a new list each time OnCreatePropertyCollection runs. It holds a new
        /// FontFamily, built by name, for every installed family that has a regular style.
        /// </summary>
        public static List<FontFamily> items1;
        #endregion

        /// <summary>
        /// Scratch value reused for each of the three colour conversions in OnSetRenderInfo.
        /// </summary>
        private ColorBgra wcolor;
        private System.Drawing.Color fond;
        private System.Drawing.Color contour;
        private System.Drawing.Color couleurTexte;
        private FontFamily police;
        private int policesize;
        private int TailleXBouton;
        private int TailleYBouton;
        private int TailleBord;
        private int TailleRondX;
        private int TailleRondY;
        /// <summary>
        /// First is the horizontal text offset and Second the vertical one, each limited to -1..1
        /// by the Offset property.
        /// </summary>
        private Pair<double, double> tXOffset;
        private string textBox1;
        /// <summary>
        /// When true, OnRender uses one corner radius for both axes.
        /// </summary>
        private bool KeepRound;

        /// <summary>
        /// Menu and window title, chosen by CICC.
        /// </summary>
        public static string StaticName
        {
            get
            {
                if (CICC == "French")
                {
                    return "Boutons";
                }
                else if (CICC == "Russian")
                {
                    return "Кнопки";
                }
                return "Buttons";
            }
        }

        public static string StaticDescription
        {
            get
            {
                if (CICC == "French")
                {
                    return "Créer des boutons à reflets brillants avec du texte ou des symboles de polices de caractères.";
                }
                else if (CICC == "Russian")
                {
                    return "Create glossy button with text or symbol from fonts.";
                }
                return "Create glossy button with text or symbol from fonts.";
            }
        }

        public static string StaticCopyright
        {
            get
            {
                if (CICC == "French")
                {
                    return "Copyright ©2017 par Sample Author\nTous droits réservés.";
                }
                else if (CICC == "Russian")
                {
                    return "Copyright ©Sample Author, 2017\nВсе права защищены.";
                }
                return "Copyright ©2017 by Sample Author\nAll rights reserved.";
            }
        }

        /// <summary>
        /// Icon handed to the base constructor together with the name and submenu.
        /// </summary>
        public static Bitmap StaticImage
        {
            get
            {
                return Boutons.Resource.Boutons;
            }
        }

        public static string StaticSubMenuName
        {
            get
            {
                return SubmenuNames.Render;
            }
        }

        /// <summary>
        /// EffectFlags.Configurable makes the host show the dialog built by OnCreateConfigUI before
        /// rendering.
        /// </summary>
        public BoutonsFx()
            : base(StaticName, StaticImage, StaticSubMenuName, EffectFlags.Configurable)
        {
        }

        /// <summary>
        /// Builds the effect's settings with their defaults and ranges. The sizes are in pixels,
        /// the corner amounts are percentages, and the colours are packed RGB integers.
        /// </summary>
        protected override PropertyCollection OnCreatePropertyCollection()
        {
            // Index of the Wingdings family in the compacted font array, used as the default
            // choice. It stays 0, the first kept font, when no family has that name.
            int count = 0;
            // Number of regular-style families kept so far, and the next free slot in typeFaces.
            int count1 = 0;

            items1 = new List<FontFamily>();
            List<Property> props = new List<Property>();
            props.Add(new StringProperty(PropertyNames.textBox, "C"));
            // typeFaces starts as the full family array, is compacted in place, and is then
            // trimmed to the count1 kept families.
            FontFamily[] typeFaces = new System.Drawing.Text.InstalledFontCollection().Families;
            // A second collection is enumerated while typeFaces holds the first one's array, so
            // the compaction assumes both list the families in the same order.
            System.Drawing.Text.InstalledFontCollection installedFontCollection1 = new System.Drawing.Text.InstalledFontCollection();

            // Families without a regular style are skipped. For example, with Arial, a family
            // without regular style, then Wingdings, Arial goes to slot 0 and Wingdings to slot 1,
            // so count = 1 and count1 = 2.
            for (Int32 i = 0; i < installedFontCollection1.Families.Length; ++i)
            {
                if (installedFontCollection1.Families[i].IsStyleAvailable(FontStyle.Regular))
                {
                    items1.Add(new FontFamily(installedFontCollection1.Families[i].Name));
                    if (installedFontCollection1.Families[i].Name.ToLower() == "wingdings")
                    {
                        // Set before count1 is incremented, so it holds Wingdings' index among the
                        // kept families rather than its index in the full collection.
                        count = count1;
                    }
                    // count1 never exceeds i, so this write only overwrites slots the loop has
                    // already passed.
                    typeFaces[count1] = installedFontCollection1.Families[i];
                    count1++;
                }
            }
            // Drops the leftover slots so the choice list holds only the count1 kept families.
            Array.Resize(ref typeFaces, count1);

            // The fill and outline default to the palette's primary colour, and the text defaults
            // to the secondary colour.
            ColorBgra PrimaryColor = EnvironmentParameters.PrimaryColor;
            ColorBgra SecondaryColor = EnvironmentParameters.SecondaryColor;

            // Alpha is forced to 255 before packing. ToOpaqueInt32 yields a 24-bit RGB value,
            // which fits the 0..16777215 ranges below.
            ColorBgra NewColor1 = ColorBgra.FromBgra(PrimaryColor.B, PrimaryColor.G, PrimaryColor.R, 255);
            ColorBgra NewColor2 = ColorBgra.FromBgra(SecondaryColor.B, SecondaryColor.G, SecondaryColor.R, 255);

            // The last argument lets the host show the values as a drop-down list;
            // OnCreateConfigUI supplies the name displayed for each family.
            props.Add(new StaticListChoiceProperty(PropertyNames.tpolice, typeFaces, count, false));
            props.Add(new Int32Property(PropertyNames.tpoliceTaille, 120, 4, 500));
            // The text colour defaults to the secondary colour, while the fill and the outline
            // below default to the primary one.
            props.Add(new Int32Property(PropertyNames.tcouleurTexte, NewColor2.ToOpaqueInt32(), 0, 16777215));
            props.Add(new Int32Property(PropertyNames.tfond, NewColor1.ToOpaqueInt32(), 0, 16777215));
            props.Add(new Int32Property(PropertyNames.tcontour, NewColor1.ToOpaqueInt32(), 0, 16777215));

            props.Add(new Int32Property(PropertyNames.ttailleXBouton, 200, 10, 1000));
            props.Add(new Int32Property(PropertyNames.ttailleYBouton, 200, 10, 1000));
            props.Add(new Int32Property(PropertyNames.ttailleBord, 2, 0, 100));

            // Corner rounding as a percentage of half the button size. 100 means a radius of half
            // the width or height.
            props.Add(new Int32Property(PropertyNames.troundX, 100, 0, 100));
            props.Add(new Int32Property(PropertyNames.troundY, 100, 0, 100));

            props.Add(new BooleanProperty(PropertyNames.tkeepRound, true));

            // Default (0, 0) centres the text. Each axis can move up to half the selection's size
            // either way.
            props.Add(new DoubleVectorProperty(PropertyNames.Offset, (Pair.Create<double, double>(0, 0)), (Pair.Create<double, double>(-1, -1)), (Pair.Create<double, double>(1, 1))));

            return new PropertyCollection(props);
        }

        /// <summary>
        /// Lays out the dialog. The label is cleared on the second control of each pair so the pair
        /// sits under one combined caption, such as "Size X / Y of button".
        /// </summary>
        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            var info = CreateDefaultConfigUI(props);

            // Font, font size and text are captioned together by the textBox label, so the font
            // and size controls get no label of their own.
            info.SetPropertyControlValue(PropertyNames.tpoliceTaille, ControlInfoPropertyNames.DisplayName, string.Empty);
            info.SetPropertyControlValue(PropertyNames.ttailleYBouton, ControlInfoPropertyNames.DisplayName, string.Empty);
            info.SetPropertyControlValue(PropertyNames.troundY, ControlInfoPropertyNames.DisplayName, string.Empty);
            info.SetPropertyControlValue(PropertyNames.tkeepRound, ControlInfoPropertyNames.DisplayName, string.Empty);
            info.SetPropertyControlValue(PropertyNames.tpolice, ControlInfoPropertyNames.DisplayName, string.Empty);

            // Same exact culture-name test as StaticName, so the captions match the window title's
            // language.
            if (CICC == "French")
            {
                info.SetPropertyControlValue(PropertyNames.textBox, ControlInfoPropertyNames.DisplayName, "Texte / Police / Taille de la police");
                info.SetPropertyControlValue(PropertyNames.tfond, ControlInfoPropertyNames.DisplayName, "Couleur du fond");
                info.SetPropertyControlValue(PropertyNames.tcontour, ControlInfoPropertyNames.DisplayName, "Couleur du contour");
                info.SetPropertyControlValue(PropertyNames.tcouleurTexte, ControlInfoPropertyNames.DisplayName, "Couleur du texte");
                info.SetPropertyControlValue(PropertyNames.ttailleXBouton, ControlInfoPropertyNames.DisplayName, "Taille X / Y du bouton");
                info.SetPropertyControlValue(PropertyNames.ttailleBord, ControlInfoPropertyNames.DisplayName, "Epaisseur du contour");
                info.SetPropertyControlValue(PropertyNames.troundX, ControlInfoPropertyNames.DisplayName, "Arrondis des coins (horiz. / verti.)");
                // The check box takes its caption from Description rather than DisplayName, whose
                // label was cleared above.
                info.SetPropertyControlValue(PropertyNames.tkeepRound, ControlInfoPropertyNames.Description, "Forcer coins arrondis");
                info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "Position du texte");
            }
            else if (CICC == "Russian")
            {
                info.SetPropertyControlValue(PropertyNames.textBox, ControlInfoPropertyNames.DisplayName, "Текст / Шрифт / Размер шрифта");
                info.SetPropertyControlValue(PropertyNames.tfond, ControlInfoPropertyNames.DisplayName, "Цвет фона");
                info.SetPropertyControlValue(PropertyNames.tcontour, ControlInfoPropertyNames.DisplayName, "Цвет контура");
                info.SetPropertyControlValue(PropertyNames.tcouleurTexte, ControlInfoPropertyNames.DisplayName, "Цвет текста");
                info.SetPropertyControlValue(PropertyNames.ttailleXBouton, ControlInfoPropertyNames.DisplayName, "Размер кнопки по X / Y");
                info.SetPropertyControlValue(PropertyNames.ttailleBord, ControlInfoPropertyNames.DisplayName, "Ширина контура");
                info.SetPropertyControlValue(PropertyNames.troundX, ControlInfoPropertyNames.DisplayName, "Закругление углов по X / Y");
                info.SetPropertyControlValue(PropertyNames.tkeepRound, ControlInfoPropertyNames.Description, "Скругленные углы");
                info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "Смещение текста");
            }
            else
            {
                info.SetPropertyControlValue(PropertyNames.textBox, ControlInfoPropertyNames.DisplayName, "Text / Font / Size of font");
                info.SetPropertyControlValue(PropertyNames.tfond, ControlInfoPropertyNames.DisplayName, "Background color");
                info.SetPropertyControlValue(PropertyNames.tcontour, ControlInfoPropertyNames.DisplayName, "Surround color");
                info.SetPropertyControlValue(PropertyNames.tcouleurTexte, ControlInfoPropertyNames.DisplayName, "Color of Text");
                info.SetPropertyControlValue(PropertyNames.ttailleXBouton, ControlInfoPropertyNames.DisplayName, "Size X / Y of button");
                info.SetPropertyControlValue(PropertyNames.ttailleBord, ControlInfoPropertyNames.DisplayName, "Surround brushwidth");
                info.SetPropertyControlValue(PropertyNames.troundX, ControlInfoPropertyNames.DisplayName, "X / Y Corners round amount");
                info.SetPropertyControlValue(PropertyNames.tkeepRound, ControlInfoPropertyNames.Description, "Force rounded corners");
                info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.DisplayName, "Offset of text");
            }

            // The source image is shown behind the offset picker so the text position can be
            // chosen against the picture.
            Surface surface = EnvironmentParameters.SourceSurface;
            Bitmap bitmap = surface.CreateAliasedBitmap();
            ImageResource image = ImageResource.FromImage(bitmap);

            info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.StaticImageUnderlay, image);
            // Steps for the -1..1 offset: 0.05 per small slider step, 0.25 per large step and 0.01
            // per up/down click on each axis.
            info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.SliderSmallChangeX, 0.05);
            info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.SliderLargeChangeX, 0.25);
            info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.UpDownIncrementX, 0.01);
            info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.SliderSmallChangeY, 0.05);
            info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.SliderLargeChangeY, 0.25);
            info.SetPropertyControlValue(PropertyNames.Offset, ControlInfoPropertyNames.UpDownIncrementY, 0.01);

            // The three colour properties are plain Int32 values, so this switch is what gives
            // them colour wheels.
            info.SetPropertyControlType(PropertyNames.tfond, PropertyControlType.ColorWheel);
            info.SetPropertyControlType(PropertyNames.tcontour, PropertyControlType.ColorWheel);
            info.SetPropertyControlType(PropertyNames.tcouleurTexte, PropertyControlType.ColorWheel);

            // The choice values are FontFamily objects; without display names the drop-down would
            // not list plain family names.
            var propControlInfo1 = info.FindControlForPropertyName(PropertyNames.tpolice);
            var installedFontCollection1 = new System.Drawing.Text.InstalledFontCollection();

            // Uses the same regular-style filter as OnCreatePropertyCollection, so each listed
            // choice gets its family name as its caption.
            for (Int32 i = 0; i < installedFontCollection1.Families.Length; ++i)
            {
                if (installedFontCollection1.Families[i].IsStyleAvailable(FontStyle.Regular))
                {
                    propControlInfo1.SetValueDisplayName(installedFontCollection1.Families[i], installedFontCollection1.Families[i].Name);
                }
            }

            return info;
        }

        /// <summary>
        /// Copies every setting from the token into fields before rendering. OnRender reads only
        /// these fields, so a new property must be copied here too.
        /// </summary>
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {

            Int32 c = (newToken.GetProperty<Int32Property>(PropertyNames.tfond)).Value;
            // FromOpaqueInt32 sets alpha to 255, so fond, contour and couleurTexte are fully
            // opaque Drawing colours.
            wcolor = ColorBgra.FromOpaqueInt32(c);
            fond = System.Drawing.Color.FromArgb(wcolor.A, wcolor.R, wcolor.G, wcolor.B);

            c = (newToken.GetProperty<Int32Property>(PropertyNames.tcontour)).Value;
            wcolor = ColorBgra.FromOpaqueInt32(c);
            contour = System.Drawing.Color.FromArgb(wcolor.A, wcolor.R, wcolor.G, wcolor.B);

            c = (newToken.GetProperty<Int32Property>(PropertyNames.tcouleurTexte)).Value;
            wcolor = ColorBgra.FromOpaqueInt32(c);
            couleurTexte = System.Drawing.Color.FromArgb(wcolor.A, wcolor.R, wcolor.G, wcolor.B);

            var typeface = (FontFamily)(newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.tpolice)).Value;
            // The chosen family is rebuilt from its name, so rendering uses its own FontFamily
            // instance.
            police = new FontFamily(typeface.Name);
            policesize = (newToken.GetProperty<Int32Property>(PropertyNames.tpoliceTaille)).Value;

            TailleXBouton = (newToken.GetProperty<Int32Property>(PropertyNames.ttailleXBouton)).Value;
            TailleYBouton = (newToken.GetProperty<Int32Property>(PropertyNames.ttailleYBouton)).Value;
            TailleBord = (newToken.GetProperty<Int32Property>(PropertyNames.ttailleBord)).Value;
            TailleRondX = (newToken.GetProperty<Int32Property>(PropertyNames.troundX)).Value;
            TailleRondY = (newToken.GetProperty<Int32Property>(PropertyNames.troundY)).Value;
            tXOffset = ((newToken.GetProperty<DoubleVectorProperty>(PropertyNames.Offset)).Value);
            textBox1 = (newToken.GetProperty<StringProperty>(PropertyNames.textBox)).Value;
            KeepRound = (newToken.GetProperty<BooleanProperty>(PropertyNames.tkeepRound)).Value;

            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            string Credits;
            Credits = " V" + version.Major + "." + version.Minor + "." + version.Build + "." + version.Revision + "\n\n" + StaticDescription + "\n";

            props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + Credits + "\n" + StaticCopyright;

            base.OnCustomizeConfigUIWindowProperties(props);
        }

        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            var s = EnvironmentParameters.GetSelection(SrcArgs.Surface.Bounds);
            // The button is centred in the bounds of the selection, not in each rectangle being
            // rendered.
            Rectangle rect = EnvironmentParameters.GetSelection(SrcArgs.Surface.Bounds).GetBoundsInt();
            // Width and height minus one. For a 400-pixel-wide selection R2 is 399, so px2 is
            // 199.5 and the centre is X + 199.5.
            Int64 R2 = rect.Right - rect.Left - 1;
            Int64 H2 = rect.Bottom - rect.Top - 1;
            Int32 X = rect.Left;
            Int32 Y = rect.Top;
            double px2 = R2 / 2d;
            double py2 = H2 / 2d;

            // The border width sets both the gloss's offset from the top and half the outline
            // pen's width.
            float hauteurboutonrond2 = TailleBord;
            float w, h, a, b, ca, cb, cta, ctb, ctxb, ctyb;

            // A separate Graphics over the destination surface. All drawing goes through g1 and is
            // released by ra.Dispose at the end.
            RenderArgs ra = new RenderArgs(DstArgs.Surface);
            Graphics g1 = ra.Graphics;

            g1.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.Default;
            g1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            System.Drawing.Drawing2D.GraphicsPath p = null;

            // Corner radius from the percentage: width 200 and 50% give 200 / 2 × 0.5 = 50. The
            // float result is truncated to an int.
            int RondX = (int)(TailleXBouton / 2f * (TailleRondX / 100f));
            int RondY = (int)(TailleYBouton / 2f * (TailleRondY / 100f));

            RondX = Math.Abs(RondX);
            RondY = Math.Abs(RondY);

            // Keeps each radius no larger than half its side, so opposite corner arcs never
            // overlap.
            if (RondX > TailleXBouton / 2)
            {
                RondX = TailleXBouton / 2;
            }
            if (RondY > TailleYBouton / 2)
            {
                RondY = TailleYBouton / 2;
            }

            // The larger radius is used for both axes, capped at half the other side. For 200×100
            // at 100%, RondX = 100 and RondY = 50, so RondX is capped to 50 and both become 50.
            // Equal radii take the else branch.
            if (KeepRound == true)
            {
                if (RondX < RondY)
                {
                    if (RondY > TailleXBouton / 2)
                    {
                        RondY = TailleXBouton / 2;
                    }
                    RondX = RondY;
                }
                else
                {
                    if (RondX > TailleYBouton / 2)
                    {
                        RondX = TailleYBouton / 2;
                    }
                    RondY = RondX;
                }
            }

            // Brush spanning exactly the button rectangle, so the gradient runs from the button's
            // top edge to its bottom edge.
            var lingrabnorm = new System.Drawing.Drawing2D.LinearGradientBrush(new RectangleF((float)(X + px2 - TailleXBouton / 2f), (float)(Y + py2 - TailleYBouton / 2f), TailleXBouton, TailleYBouton), fond, Color.White, System.Drawing.Drawing2D.LinearGradientMode.Vertical);

            // The fill colour stays solid over the top 60% of the height, then fades to white at
            // the bottom edge.
            System.Drawing.Drawing2D.ColorBlend cblend = new System.Drawing.Drawing2D.ColorBlend(3);
            cblend.Colors = new Color[3] { fond, fond, Color.White };
            cblend.Positions = new float[3] { 0, 0.6f, 1 };
            lingrabnorm.InterpolationColors = cblend;

            // OnRender calls that reach this block draw one at a time.
            lock (DstArgs.Graphics)
            {
                for (int j = startIndex; j < (startIndex + length); ++j)
                {
                    Rectangle rectangle7 = rois[j];

                    // The whole button is drawn for every rectangle, and the clip limits changes
                    // to this rectangle's pixels.
                    g1.Clip = new Region(rectangle7);
                    // Restores the source pixels first so the button is painted over the unchanged
                    // image rather than over earlier output.
                    for (int v = rectangle7.Top; v < rectangle7.Bottom; v++)
                    {
                        for (int b4 = rectangle7.Left; b4 < rectangle7.Right; b4++)
                        {
                            DstArgs.Surface[b4, v] = SrcArgs.Surface[b4, v];
                        }
                    }

                    // Rounded rectangle traced clockwise from the top-left corner. Each arc uses a
                    // 2R×2R box, and the straight edges run between the arc ends, for example from
                    // a + RondX to cta - RondX along the top.
                    p = new System.Drawing.Drawing2D.GraphicsPath();

                    // ca and cb are the far sides of the top-left arc box; ctxb and ctyb are the
                    // near sides of the bottom-right one. Subtracting or adding a radius from them
                    // gives the points where the straight edges meet the arcs.
                    w = RondX * 2; h = RondY * 2;
                    a = (float)(X + px2 - TailleXBouton / 2f); b = (float)(Y + py2 - TailleYBouton / 2f);
                    ca = (float)a + w; cb = (float)b + h;
                    cta = (float)(X + px2 + TailleXBouton / 2f); ctb = (float)(Y + py2 + TailleYBouton / 2f);
                    ctxb = cta - w; ctyb = ctb - h;

                    // Arcs are added only when both radii exceed 1. Otherwise the edge lines alone
                    // join into square corners.
                    if (RondX > 1 && RondY > 1)
                    {
                        p.AddArc(a, b, w, h, 180, 90);
                    }
                    p.AddLine(ca - RondX, b, ctxb + RondX, b);
                    if (RondX > 1 && RondY > 1)
                    {
                        p.AddArc(ctxb, b, w, h, 270, 90);
                    }

                    // Right edge, from the bottom of the top-right arc down to the top of the
                    // bottom-right arc.
                    p.AddLine(cta, cb - RondY, cta, ctyb + RondY);

                    if (RondX > 1 && RondY > 1)
                    {
                        p.AddArc(ctxb, ctyb, w, h, 0, 90);
                    }

                    p.AddLine(ctxb + RondX, ctb, ca - RondX, ctb);

                    if (RondX > 1 && RondY > 1)
                    {
                        p.AddArc(a, ctyb, w, h, 90, 90);
                    }

                    p.AddLine(a, ctyb + RondY, a, cb - RondY);
                    // Closing the figure links the left edge back to the starting arc.
                    p.CloseAllFigures();

                    g1.FillPath(lingrabnorm, p);

                    // Size in points at the chosen font size, used to centre the string on its own
                    // width and height.
                    SizeF szF = g1.MeasureString(textBox1, new Font(police, policesize));

                    g1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                    // Centres the text on the selection centre, then adds the offset scaled to
                    // half the selection. With px2 = 199.5 and First = 0.5 the text moves 99.75
                    // pixels right.
                    g1.DrawString(textBox1, new Font(police, policesize), new SolidBrush(couleurTexte), (float)(X + px2 - (szF.Width / 2f - px2 * tXOffset.First)), (float)(Y + py2 - (szF.Height / 2f - py2 * tXOffset.Second)));

                    // A rounded gloss strip is used unless both corner amounts are 100%, in which
                    // case the else branch draws an elliptical gloss.
                    if (TailleRondX < 100 || TailleRondY < 100)
                    {
                        p = new System.Drawing.Drawing2D.GraphicsPath();
                        // White-to-transparent brush that starts one border width below the button
                        // top, spans half the button width and TailleYBouton / 3.5 + 4 pixels in
                        // height. TailleXBouton / 4 is integer division here.
                        var lingrabnorm1 = new System.Drawing.Drawing2D.LinearGradientBrush(new RectangleF((float)(X + px2 - TailleXBouton / 4), (float)(Y + py2 - TailleYBouton / 2f + hauteurboutonrond2), TailleXBouton / 2f, (float)(TailleYBouton / 3.5f + 4.0f)), Color.White, Color.Transparent, System.Drawing.Drawing2D.LinearGradientMode.Vertical);

                        // Smaller corners for the gloss: the full radius horizontally and half of
                        // it vertically. With RondX = RondY = 50 each arc box is 50×25.
                        w = RondX; h = RondY / 2f;
                        a = (float)(X + px2 - (TailleXBouton - RondX) / 2f); b = (float)(Y + py2 - TailleYBouton / 2f);
                        ca = (float)a + w; cb = (float)b + h;
                        // The gloss strip is TailleXBouton - RondX wide and TailleYBouton / 3.5
                        // tall. For 200×200 with radius 50 it spans 150 pixels and about 57 pixels
                        // from the button top.
                        cta = (float)(X + px2 + (TailleXBouton - RondX) / 2f); ctb = (float)(b + TailleYBouton / 3.5f);
                        ctxb = cta - w; ctyb = ctb - h;

                        if (RondX > 1 && RondY > 1)
                        {
                            p.AddArc(a, b, w, h, 180, 90);
                        }

                        p.AddLine(ca - RondX / 2f, b, ctxb + RondX / 2f, b);

                        if (RondX > 1 && RondY > 1)
                        {
                            p.AddArc(ctxb, b, w, h, 270, 90);
                        }

                        // Straight edges on the gloss sides are shortened by RondY / 3.5 at each
                        // end, not by the arc height, so they do not meet the arc ends exactly.
                        p.AddLine(cta, cb - RondY / 3.5f, cta, ctyb + RondY / 3.5f);

                        if (RondX > 1 && RondY > 1)
                        {
                            p.AddArc(ctxb, ctyb, w, h, 0, 90);
                        }

                        p.AddLine(ctxb + RondX / 2f, ctb, ca - RondX / 2f, ctb);

                        if (RondX > 1 && RondY > 1)
                        {
                            p.AddArc(a, ctyb, w, h, 90, 90);
                        }

                        p.AddLine(a, ctyb + RondY / 3.5f, a, cb - RondY / 3.5f);
                        p.CloseAllFigures();

                        g1.FillPath(lingrabnorm1, p);
                    }
                    else
                    {
                        // Ellipse gloss for fully rounded buttons. It has the same left, top and
                        // width as the strip brush, and it is TailleYBouton / 3.5 tall.
                        var lingrabnorm1 = new System.Drawing.Drawing2D.LinearGradientBrush(new RectangleF((float)(X + px2 - TailleXBouton / 4), (float)(Y + py2 - TailleYBouton / 2f + hauteurboutonrond2), TailleXBouton / 2f, TailleYBouton / 3.5f + 1f), Color.White, Color.Transparent, System.Drawing.Drawing2D.LinearGradientMode.Vertical);

                        g1.FillEllipse(lingrabnorm1, new RectangleF((float)(X + px2 - TailleXBouton / 4), (float)(Y + py2 - TailleYBouton / 2f + hauteurboutonrond2), TailleXBouton / 2f, TailleYBouton / 3.5f));
                    }

                    // The same rounded rectangle as the fill is traced again so the outline is
                    // drawn over the fill, text and gloss.
                    p = new System.Drawing.Drawing2D.GraphicsPath();

                    w = RondX * 2; h = RondY * 2;
                    a = (float)(X + px2 - TailleXBouton / 2f); b = (float)(Y + py2 - TailleYBouton / 2f);
                    ca = (float)a + w; cb = (float)b + h;
                    cta = (float)(X + px2 + TailleXBouton / 2f); ctb = (float)(Y + py2 + TailleYBouton / 2f);
                    ctxb = cta - w; ctyb = ctb - h;

                    if (RondX > 1 && RondY > 1)
                    {
                        p.AddArc(a, b, w, h, 180, 90);
                    }

                    p.AddLine(ca - RondX, b, ctxb + RondX, b);

                    if (RondX > 1 && RondY > 1)
                    {
                        p.AddArc(ctxb, b, w, h, 270, 90);
                    }

                    p.AddLine(cta, cb - RondY, cta, ctyb + RondY);

                    if (RondX > 1 && RondY > 1)
                    {
                        p.AddArc(ctxb, ctyb, w, h, 0, 90);
                    }

                    p.AddLine(ctxb + RondX, ctb, ca - RondX, ctb);

                    if (RondX > 1 && RondY > 1)
                    {
                        p.AddArc(a, ctyb, w, h, 90, 90);
                    }

                    p.AddLine(a, ctyb + RondY, a, cb - RondY);
                    p.CloseAllFigures();
                    // The pen is centred on the path, so twice the border width leaves TailleBord
                    // pixels inside and outside the edge. Round joins keep the corners from
                    // pointing when the arcs are skipped.
                    Pen pen = new Pen(contour, (2.0f * hauteurboutonrond2));
                    pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
                    g1.DrawPath(pen, p);
                }
            }
            // Releases the Graphics created from ra after every rectangle in the range has been
            // drawn.
            ra.Dispose();


        }
    }
}
