/*
 * Renders a rectangular frame, in one of seven styles, inside the bounding box of the current
 * selection as a Paint.NET effect. The property collection and config dialog define the style,
 * margin, three band widths, alpha and three checkboxes, with labels chosen by the UI culture.
 * OnSetRenderInfo copies the chosen values into private fields and reconciles the widths. RenderRI
 * reads those fields for every rectangle that OnRender is handed. Each destination pixel starts as
 * the source pixel and is then overwritten by every band test it falls in, in code order, so later
 * tests win where regions overlap, and the optional lines, tested last, win over all.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.PropertySystem;
using PaintDotNet.IndirectUI;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Drawing;

namespace FramesEffect
{
    /// <summary>
    /// Registers the effect with the host. The constructor passes the localized name, the icon and
    /// the Render submenu to the base class, and EffectFlags.Configurable makes the host show the
    /// dialog built by OnCreateConfigUI before rendering.
    /// </summary>
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Frames")]
    public sealed class FramesFx : PropertyBasedEffect
    {
        /// <summary>
        /// Holds the English name of the UI culture, captured once when the type is initialized, so
        /// a later change of culture is not seen. StaticName, StaticCopyright and OnCreateConfigUI
        /// compare it for exact equality with "French" or "Russian", and any other value takes the
        /// English text.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName; //sets Menu language!!!
        /// <summary>
        /// Menu entry text chosen from CICC; it also becomes the dialog's window title in
        /// OnCustomizeConfigUIWindowProperties.
        /// </summary>
        public static string StaticName
        {
            get
            {
                if (CICC == "French") return "Cadres";
                else if (CICC == "Russian") return "Рамки";
                else return "Frames";

            }
        }

        /// <summary>
        /// Unlike the other localized properties, this one switches on
        /// CultureInfo.CurrentUICulture.Name, read afresh on each call, rather than on CICC; any
        /// Name other than "fr" or "ru" takes the default text.
        /// </summary>
        public static string StaticDescription
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr": return "Crée un encadrement de tableau";
                    case "ru": return "Create a frame border.";
                    default: return "Create a frame border.";
                }
            }
        }

        /// <summary>
        /// Closing text of the help content built in OnCustomizeConfigUIWindowProperties, chosen
        /// from CICC like StaticName.
        /// </summary>
        public static string StaticCopyright
        {
            get
            {
                if (CICC == "French") return "Copyright ©2017 par Alex Sample\nTous droits réservés.";
                else if (CICC == "Russian") return "Copyright ©Alex Sample, 2017\nВсе права защищены.";
                else return "Copyright ©2017 by Alex Sample\nAll rights reserved.";
            }
        }

        /// <summary>
        /// Frame styles offered as radio buttons. Their positions, PC = 0 through FR4 = 6, matter.
        /// RenderRI compares iChoice with members cast to int, and OnSetRenderInfo's test iChoice
        /// &gt;= 5 picks FR3 and FR4 by position, so reordering or inserting members changes which
        /// widths those styles receive.
        /// </summary>
        public enum ChoiceList
        {
            PC,
            SC,
            BC,
            FR1,
            FR2,
            FR3,
            FR4
        }

        /// <summary>
        /// Keys shared by OnCreatePropertyCollection, OnCreateConfigUI and OnSetRenderInfo. The
        /// same member must be used in all three places for a setting to reach the renderer with
        /// the right label.
        /// </summary>
        public enum PropertyNames
        {
            Choice,
            Distance,
            WidthExt,
            WidthU,
            WidthInt,
            WidthMid,
            Alpha,
            Lines,
            Invert
        }

        /// <summary>
        /// Menu icon, taken from the assembly's embedded resources.
        /// </summary>
        public static System.Drawing.Bitmap StaticImage
        {
            get
            {
                return Frames.Resource.Frames;
            }
        }
        public static string StaticSubMenuName
        {
            get
            {
                return SubmenuNames.Render;
            }
        }

        public FramesFx()
            : base(StaticName, StaticImage, FramesFx.StaticSubMenuName, EffectFlags.Configurable)
        {
        }

        /// <summary>
        /// Defines the settings and their ranges. Distance and the three widths run from 0 to 200
        /// pixels, and Alpha runs from 0 to 255 with 255 as the default. Choice starts on FR1, and
        /// every checkbox starts cleared.
        /// </summary>
        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();
            props.Add(StaticListChoiceProperty.CreateForEnum<FramesFx.ChoiceList>(PropertyNames.Choice, ChoiceList.FR1, false));
            props.Add(new Int32Property(PropertyNames.Distance, 0, 0, 200));
            props.Add(new Int32Property(PropertyNames.WidthExt, 10, 0, 200));
            props.Add(new Int32Property(PropertyNames.WidthInt, 10, 0, 200));
            props.Add(new Int32Property(PropertyNames.WidthMid, 10, 0, 200));
            props.Add(new Int32Property(PropertyNames.Alpha, 255, 0, 255));
            props.Add(new BooleanProperty(PropertyNames.WidthU, false));
            props.Add(new BooleanProperty(PropertyNames.Invert, false));
            props.Add(new BooleanProperty(PropertyNames.Lines, false));

            List<PropertyCollectionRule> propRules = new List<PropertyCollectionRule>();
            // Ties the three width sliders to the WidthU checkbox. OnSetRenderInfo also copies
            // WidthExt into the other two widths when WidthU is set, so rendering gets equal
            // widths from the token values alone.
            propRules.Add(new LinkValuesBasedOnBooleanRule<int, Int32Property>(new object[] { PropertyNames.WidthExt, PropertyNames.WidthInt, PropertyNames.WidthMid }, PropertyNames.WidthU, false));

            return new PropertyCollection(props, propRules);
        }

        /// <summary>
        /// Builds the dialog from the defaults, then shows Choice as radio buttons and applies
        /// localized labels chosen by CICC. ChoiceControl is fetched once at the start so that each
        /// language branch can rename the individual radio options.
        /// </summary>
        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);

            PropertyControlInfo ChoiceControl = configUI.FindControlForPropertyName(PropertyNames.Choice);
            configUI.SetPropertyControlType(PropertyNames.Choice, PropertyControlType.RadioButton);
            // Blanking the display names of Invert and Lines leaves their Description text, set in
            // each language branch, as the only label beside those checkboxes.
            configUI.SetPropertyControlValue(PropertyNames.Invert, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Lines, ControlInfoPropertyNames.DisplayName, string.Empty);
            // This is the default heading for WidthU. Only the Russian branch replaces it, so the
            // French and English dialogs keep this text.
            configUI.SetPropertyControlValue(PropertyNames.WidthU, ControlInfoPropertyNames.DisplayName, "Options");

            // The three branches relabel the same controls. A label set in only one branch appears
            // only in that language, so changes must be repeated in each branch.
            if (CICC == "French")
            {
                configUI.SetPropertyControlValue(PropertyNames.Choice, ControlInfoPropertyNames.DisplayName, "Choisissez le type de cadre");
                ChoiceControl.SetValueDisplayName(ChoiceList.PC, "Bord simple Couleur primaire");
                ChoiceControl.SetValueDisplayName(ChoiceList.SC, "Bord simple Couleur secondaire");
                ChoiceControl.SetValueDisplayName(ChoiceList.BC, "Bord double Couleur primaire + secondaire");
                ChoiceControl.SetValueDisplayName(ChoiceList.FR1, "Cadre avec deux coins inversés");
                ChoiceControl.SetValueDisplayName(ChoiceList.FR2, "Cadre avec quatre coins inversés");
                ChoiceControl.SetValueDisplayName(ChoiceList.FR3, "Cadre avec trois facettes et deux coins inversés");
                ChoiceControl.SetValueDisplayName(ChoiceList.FR4, "Cadre avec trois facettes et quatre coins inversés");
                configUI.SetPropertyControlValue(PropertyNames.Distance, ControlInfoPropertyNames.DisplayName, "Distance du bord (marge)");
                configUI.SetPropertyControlValue(PropertyNames.WidthExt, ControlInfoPropertyNames.DisplayName, "Largeur du bord externe");
                configUI.SetPropertyControlValue(PropertyNames.WidthInt, ControlInfoPropertyNames.DisplayName, "Largeur du bord interne");
                configUI.SetPropertyControlValue(PropertyNames.WidthMid, ControlInfoPropertyNames.DisplayName, "Largeur du bord central");
                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.DisplayName, "Niveau de transparence");
                configUI.SetPropertyControlValue(PropertyNames.WidthU, ControlInfoPropertyNames.Description, "Cochez pour Largeurs identiques");
                configUI.SetPropertyControlValue(PropertyNames.Invert, ControlInfoPropertyNames.Description, "Inverser Couleurs Primaire / Secondaire");
                configUI.SetPropertyControlValue(PropertyNames.Lines, ControlInfoPropertyNames.Description, "Ajouter les lignes");
            }
            else if (CICC == "Russian")
            {
                configUI.SetPropertyControlValue(PropertyNames.Choice, ControlInfoPropertyNames.DisplayName, "Выбор типа рамки");
                ChoiceControl.SetValueDisplayName(ChoiceList.PC, "Одинарная рамка основного цвета");
                ChoiceControl.SetValueDisplayName(ChoiceList.SC, "Одинарная рамка дополнительного цвета");
                ChoiceControl.SetValueDisplayName(ChoiceList.BC, "Двойная рамка обоих цветов");
                ChoiceControl.SetValueDisplayName(ChoiceList.FR1, "Рамка с двумя углами");
                ChoiceControl.SetValueDisplayName(ChoiceList.FR2, "Рамка с четырьмя углами");
                ChoiceControl.SetValueDisplayName(ChoiceList.FR3, "Тройная рамка с двумя углами");
                ChoiceControl.SetValueDisplayName(ChoiceList.FR4, "Тройная рамка с четырьмя углами");
                configUI.SetPropertyControlValue(PropertyNames.Distance, ControlInfoPropertyNames.DisplayName, "Расстояние от края");
                configUI.SetPropertyControlValue(PropertyNames.WidthExt, ControlInfoPropertyNames.DisplayName, "Ширина внешней рамки");
                configUI.SetPropertyControlValue(PropertyNames.WidthInt, ControlInfoPropertyNames.DisplayName, "Ширина внутренней рамки");
                configUI.SetPropertyControlValue(PropertyNames.WidthMid, ControlInfoPropertyNames.DisplayName, "Ширина средней рамки");
                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.DisplayName, "Уровень прозрачности");
                configUI.SetPropertyControlValue(PropertyNames.WidthU, ControlInfoPropertyNames.DisplayName, "Параметры");
                configUI.SetPropertyControlValue(PropertyNames.WidthU, ControlInfoPropertyNames.Description, "Одинаковая ширина рамок");
                configUI.SetPropertyControlValue(PropertyNames.Invert, ControlInfoPropertyNames.Description, "Поменять местами основной/дополнительный цвет");
                configUI.SetPropertyControlValue(PropertyNames.Lines, ControlInfoPropertyNames.Description, "Добавить линии");
            }
            else
            {
                configUI.SetPropertyControlValue(PropertyNames.Choice, ControlInfoPropertyNames.DisplayName, "Choose the frame mode");
                ChoiceControl.SetValueDisplayName(ChoiceList.PC, "Single border using primary color");
                ChoiceControl.SetValueDisplayName(ChoiceList.SC, "Single border using secondary color");
                ChoiceControl.SetValueDisplayName(ChoiceList.BC, "Double border using Prim.Second.colors");
                ChoiceControl.SetValueDisplayName(ChoiceList.FR1, "Frame with two reversed corners");
                ChoiceControl.SetValueDisplayName(ChoiceList.FR2, "Frame with four reversed corners");
                ChoiceControl.SetValueDisplayName(ChoiceList.FR3, "Frame with middle face and two reversed corners");
                ChoiceControl.SetValueDisplayName(ChoiceList.FR4, "Frame with middle face and four reversed corners");
                configUI.SetPropertyControlValue(PropertyNames.Distance, ControlInfoPropertyNames.DisplayName, "Distance from the edge");
                configUI.SetPropertyControlValue(PropertyNames.WidthExt, ControlInfoPropertyNames.DisplayName, "Width of external border");
                configUI.SetPropertyControlValue(PropertyNames.WidthInt, ControlInfoPropertyNames.DisplayName, "Width of internal border");
                configUI.SetPropertyControlValue(PropertyNames.WidthMid, ControlInfoPropertyNames.DisplayName, "Width of middle face");
                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.DisplayName, "Transparency level");
                configUI.SetPropertyControlValue(PropertyNames.WidthU, ControlInfoPropertyNames.Description, "Check for same width amount");
                configUI.SetPropertyControlValue(PropertyNames.Invert, ControlInfoPropertyNames.Description, "Invert Primary / Secondary Colors");
                configUI.SetPropertyControlValue(PropertyNames.Lines, ControlInfoPropertyNames.Description, "Add lines");
            }
            return configUI;
        }



        /// <summary>
        /// Settings copied from the token by OnSetRenderInfo and read by RenderRI on every render
        /// call. The width fields hold the reconciled values, which may differ from what the
        /// sliders show.
        /// </summary>
        private int iChoice;
        private int iDistance;
        private int iWidthExt;
        private int iWidthInt;
        private int iWidthMid;
        private int iAlpha;
        private bool iWidthU;
        private bool iInvert;
        private bool iLines;

        /// <summary>
        /// Runs before rendering with the current token: it reads each property into the fields
        /// above, then rewrites the widths. With WidthU set, all three widths equal WidthExt; for
        /// example, Ext 12 gives 12, 12 and 12 whatever the other sliders say.
        /// </summary>
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            // The choice property holds an enum value. Casting it to int gives its position in
            // ChoiceList, which is the number RenderRI and the test below compare against.
            iChoice = (int)((Property)newToken.GetProperty<StaticListChoiceProperty>(PropertyNames.Choice)).Value;
            iDistance = ((Property<int>)newToken.GetProperty<Int32Property>(PropertyNames.Distance)).Value;
            iWidthExt = ((Property<int>)newToken.GetProperty<Int32Property>(PropertyNames.WidthExt)).Value;
            iWidthInt = ((Property<int>)newToken.GetProperty<Int32Property>(PropertyNames.WidthInt)).Value;
            iWidthMid = ((Property<int>)newToken.GetProperty<Int32Property>(PropertyNames.WidthMid)).Value;
            iAlpha = ((Property<int>)newToken.GetProperty<Int32Property>(PropertyNames.Alpha)).Value;
            iWidthU = ((Property<bool>)newToken.GetProperty<BooleanProperty>(PropertyNames.WidthU)).Value;
            iInvert = ((Property<bool>)newToken.GetProperty<BooleanProperty>(PropertyNames.Invert)).Value;
            iLines = ((Property<bool>)newToken.GetProperty<BooleanProperty>(PropertyNames.Lines)).Value;
            if (iWidthU) { iWidthInt = iWidthExt; iWidthMid = iWidthExt; }
            else
            {
                // FR3 and FR4 (positions 5 and 6) exchange the two sliders. The WidthMid slider
                // then sizes the second ring, between e2 and e1, which those styles paint with the
                // averaged colour, and the WidthInt slider sizes the innermost ring, between e1
                // and e0. Example: Int 8 and Mid 20 give iWidthInt 20 and iWidthMid 8.
                if (iChoice >= 5) // double-frame, reverse all with width
                {
                    iWidthMid = ((Property<int>)newToken.GetProperty<Int32Property>(PropertyNames.WidthInt)).Value;
                    iWidthInt = ((Property<int>)newToken.GetProperty<Int32Property>(PropertyNames.WidthMid)).Value;
                }
                else { iWidthMid = iWidthInt; }// duplicate 3es face width, always.
            }
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }

        /// <summary>
        /// Fills the dialog's title and its plain-text help content. The version string puts the
        /// four parts of the executing assembly's version after a "V", joined by dots.
        /// </summary>
        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            // Add help button to effect UI
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
            Version v = Assembly.GetExecutingAssembly().GetName().Version;
            string about = " V" + v.Major + "." + v.Minor + "." + v.Build + "." + v.Revision + "\n" + "\n" + StaticDescription + "\n";
            props[ControlInfoPropertyNames.WindowTitle].Value = StaticName;

            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + about + "\n" + StaticCopyright;
            base.OnCustomizeConfigUIWindowProperties(props);

        }


        /// <summary>
        /// Only rois[startIndex] through rois[startIndex + length - 1] belong to this call. Each
        /// rectangle is painted independently and writes only its own pixels of dst, so the order
        /// in which slices arrive does not matter.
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
        /// Paints one rectangle of the destination. On every call it recomputes the ring edges from
        /// the selection's bounding box and the colours from the host's palette. It then runs the
        /// one branch that matches iChoice over every pixel of rect; a pixel outside every band
        /// keeps its source colour.
        /// </summary>
        private void RenderRI(Surface dst, Surface src, Rectangle rect)
        {
            var roi = this.EnvironmentParameters.GetSelection(src.Bounds);
            // Edges are measured from the selection's integer bounding box, so a non-rectangular
            // selection still gets a rectangular frame around its bounds.
            var rectRoi = this.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            // external frame external border
            int e4 = rectRoi.Left; // external left
            // Left edges step inward: e3 after the margin, then e2, e1 and e0 after the external,
            // internal and middle widths. Example with left 0, Distance 5 and widths 10, 10, 10:
            // e3 is 5, e2 is 15, e1 is 25 and e0 is 35, so the outer band covers columns 5 to 14.
            int e3 = e4 + iDistance;
            int e2 = e3 + iWidthExt;
            int e1 = e2 + iWidthInt;
            int e0 = e1 + iWidthMid;
            // external frame external border
            int d0 = rectRoi.Right; // external right
            // Right edges step inward from the exclusive Right, so each d value is one past the
            // last column of its band. Example with right 100 and the same numbers: d1 is 95, d2
            // is 85, d3 is 75 and d4 is 65, so the outer right band covers columns 85 to 94,
            // mirroring 5 to 14 on the left.
            int d1 = d0 - iDistance;
            int d2 = d1 - iWidthExt;
            int d3 = d2 - iWidthInt;
            int d4 = d3 - iWidthMid;
            // top
            int c4 = rectRoi.Top; // external top
            // Top edges c3 to c0 follow the same steps as e3 to e0, starting from the selection's
            // top row.
            int c3 = c4 + iDistance;
            int c2 = c3 + iWidthExt;
            int c1 = c2 + iWidthInt;
            int c0 = c1 + iWidthMid;
            // bottom
            int b0 = rectRoi.Bottom - 0; // external bottom
            // Bottom edges mirror the right ones from the exclusive Bottom, so the outer bottom
            // band covers rows b2 through b1 - 1.
            int b1 = b0 - iDistance;
            int b2 = b1 - iWidthExt;
            int b3 = b2 - iWidthInt;
            int b4 = b3 - iWidthMid;

            
            var finalColor1 = this.EnvironmentParameters.PrimaryColor;
            var finalColor2 = this.EnvironmentParameters.SecondaryColor;
            // variable color1 /2

            if (iInvert)
            {
                // Invert only swaps which palette colour acts as colour 1 and which as colour 2;
                // every later branch uses the swapped pair.
                finalColor1 = this.EnvironmentParameters.SecondaryColor;
                finalColor2 = this.EnvironmentParameters.PrimaryColor;
            }

            // Alpha 255, the default, keeps each palette colour's own alpha. Any lower value
            // replaces the alpha of both colours, so 128 makes both half transparent even where a
            // palette colour was more transparent before.
            if (iAlpha < 255)
            {
                finalColor1.A = (byte)iAlpha;
                finalColor2.A = (byte)iAlpha;
            }
            // All three start as copies of colour 1, so any channel not reassigned below keeps
            // colour 1's value; in particular, finalColor2b2 keeps colour 1's alpha.
            ColorBgra finalColor2b = finalColor1;
            ColorBgra finalColor2b1 = finalColor1;
            ColorBgra finalColor2b2 = finalColor1;

            // Channel-wise average of the two colours, truncated by the byte cast: red values 200
            // and 101 give 150. FR3 and FR4 paint their second ring with it.
            finalColor2b1.R = (byte)(((float)finalColor1.R + (float)finalColor2.R) / 2f);
            finalColor2b1.G = (byte)(((float)finalColor1.G + (float)finalColor2.G) / 2f);
            finalColor2b1.B = (byte)(((float)finalColor1.B + (float)finalColor2.B) / 2f);
            finalColor2b1.A = (byte)(((float)finalColor1.A + (float)finalColor2.A) / 2f);
            // Line colour: the RGB inverse of the average, so an average red of 150 gives 105.
            finalColor2b2.R = (byte)(255 - finalColor2b1.R);
            finalColor2b2.G = (byte)(255 - finalColor2b1.G);
            finalColor2b2.B = (byte)(255 - finalColor2b1.B);
            // For SC the single band uses colour 2. PC keeps colour 1 from the initialization
            // above.
            if (iChoice == (int)ChoiceList.SC) { finalColor2b = finalColor2; } // single border but external border second color

            // CPixel carries each pixel through the chain of tests in a branch; only the last
            // matching assignment reaches dst.
            ColorBgra CPixel;
            // PC and SC paint one band, running inward from the margin by iWidthExt, as four
            // overlapping rectangles. The left and right columns span rows c3 to b1, and the top
            // and bottom rows span columns e3 to d1, so each corner square is covered twice with
            // the same colour.
            if (iChoice == (int)ChoiceList.PC || iChoice == (int)ChoiceList.SC)
            {// single border with both external internal color1
                for (int y = rect.Top; y < rect.Bottom; y++)
                    for (int x = rect.Left; x < rect.Right; x++)
                    {//external border
                        // Starting from the source pixel means pixels outside the band are copied
                        // unchanged.
                        CPixel = src[x, y];
                        if (x >= e3 && x < e2 && y >= c3 && y < b1) { CPixel = finalColor2b; }
                        if (x >= d2 && x < d1 && y >= c3 && y < b1) { CPixel = finalColor2b; }
                        if (x >= e3 && x < d1 && y >= c3 && y < c2) { CPixel = finalColor2b; }
                        if (x >= e3 && x < d1 && y >= b2 && y < b1) { CPixel = finalColor2b; }
                        // lines
                        if (iLines == true)
                        {
                            // Optional one-pixel lines trace the band's outer edge (e3, d1 - 1,
                            // c3, b1 - 1) and the first columns and rows just inside its inner
                            // edge (e2, d2 - 1, c2, b2 - 1). The -1 turns an exclusive right or
                            // bottom limit into the last column or row. Because these tests come
                            // after the band tests, they override them.
                            if (x == e3 || x == d1 - 1) { if (y >= c3 && y < b1) { CPixel = finalColor2b2; } }
                            if (x == e2 || x == d2 - 1) { if (y >= c2 && y < b2) { CPixel = finalColor2b2; } }
                            if (y == c3 || y == b1 - 1) { if (x >= e3 && x < d1) { CPixel = finalColor2b2; } }
                            if (y == c2 || y == b2 - 1) { if (x >= e2 && x < d2) { CPixel = finalColor2b2; } }
                        }
                        // Every pixel of rect is written exactly once, with either a frame colour
                        // or the copied source colour.
                        dst[x, y] = CPixel;
                    }
            }

            // BC adds a second ring inside the first. The outer band, from e3 to e2, takes colour
            // 1, and the next band, from e2 to e1 and sized by iWidthInt, takes colour 2. The two
            // rings' rectangles do not overlap, so their order does not affect the result.
            if (iChoice == (int)ChoiceList.BC)
            {// double border but NO INVERT external = color1, internal = secondery Color
                for (int y = rect.Top; y < rect.Bottom; y++)
                    for (int x = rect.Left; x < rect.Right; x++)
                    {//external border
                        CPixel = src[x, y];
                        if (x >= e3 && x < e2 && y >= c3 && y < b1) { CPixel = finalColor1; }
                        if (x >= d2 && x < d1 && y >= c3 && y < b1) { CPixel = finalColor1; }
                        if (x >= e3 && x < d1 && y >= c3 && y < c2) { CPixel = finalColor1; }
                        if (x >= e3 && x < d1 && y >= b2 && y < b1) { CPixel = finalColor1; }
                        if (x >= e2 && x < e1 && y >= c2 && y < b2) { CPixel = finalColor2; }
                        if (x >= d3 && x < d2 && y >= c2 && y < b2) { CPixel = finalColor2; }
                        if (x >= e2 && x < d2 && y >= c2 && y < c1) { CPixel = finalColor2; }
                        if (x >= e2 && x < d2 && y >= b3 && y < b2) { CPixel = finalColor2; }

                        if (iLines == true)
                        {
                            // Lines follow all three ring boundaries (e3, e2, e1 and their
                            // mirrors), each clipped to the extent of the boundary it traces.
                            if (x == e3 || x == d1 - 1) { if (y >= c3 && y < b1) { CPixel = finalColor2b2; } }
                            if (x == e2 || x == d2 - 1) { if (y >= c2 && y < b2) { CPixel = finalColor2b2; } }
                            if (x == e1 || x == d3 - 1) { if (y >= c1 && y < b3) { CPixel = finalColor2b2; } }
                            if (y == c3 || y == b1 - 1) { if (x >= e3 && x < d1) { CPixel = finalColor2b2; } }
                            if (y == c2 || y == b2 - 1) { if (x >= e2 && x < d2) { CPixel = finalColor2b2; } }
                            if (y == c1 || y == b3 - 1) { if (x >= e1 && x < d3) { CPixel = finalColor2b2; } }
                        }
                        dst[x, y] = CPixel;
                    }
            }

            // FR1 splits the outer side bands along corner diagonals: traced through the tests,
            // the left band changes colour only near the top-left corner and the right band only
            // near the bottom-right corner. The inner ring, sized by iWidthInt, repeats the tests
            // with the colours exchanged.
            if (iChoice == (int)ChoiceList.FR1)// revert 2c base on both color-Bicolor
            {
                for (int y = rect.Top; y < rect.Bottom; y++)
                    for (int x = rect.Left; x < rect.Right; x++)
                    {// o--<----<----o
                        CPixel = src[x, y];
                        if (x >= e3 && x < e2 && y >= c3 && y < b1)
                        {
                            // A left-band pixel takes colour 2 when it lies on or below the
                            // diagonal from the selection's top-left corner.
                            if (x - e4 <= y - c4) { CPixel = finalColor2; }
                            else { CPixel = finalColor1; }
                        }
                        if (x >= d2 && x < d1 && y >= c3 && y < b1)
                        {
                            // The right band mirrors that test, measuring x and y back from the
                            // right and bottom edges.
                            if (d0 - x <= b0 - y) { CPixel = finalColor1; }
                            else { CPixel = finalColor2; }
                        }
                        // The top band spans e2 to d2, leaving the corner squares to the side
                        // bands. Its test compares the distance from the right edge with the depth
                        // below the top edge and takes colour 2 where the former is smaller.
                        if (x >= e2 && x < d2 && y >= c3 && y < c2)
                        {
                            if (d0 - x < y - c4) { CPixel = finalColor2; }
                            else { CPixel = finalColor1; }
                        }
                        // The bottom band compares the distance from the left edge with the height
                        // above the bottom edge and takes colour 2 unless the former is smaller.
                        if (x >= e2 && x < d2 && y >= b2 && y < b1)
                        {
                            if (x - e4 < b0 - y) { CPixel = finalColor1; }
                            else { CPixel = finalColor2; }
                        }
                        // The inner ring repeats the four outer tests over e2 to e1 and its
                        // mirrors with colours 1 and 2 exchanged, so each inner side contrasts
                        // with the outer side next to it.
                        if (x >= e2 && x < e1 && y >= c2 && y < b2)
                        {
                            if (x - e4 <= y - c4) { CPixel = finalColor1; }
                            else { CPixel = finalColor2; }
                        }
                        if (x >= d3 && x < d2 && y >= c2 && y < b2)
                        {
                            if (d0 - x <= b0 - y) { CPixel = finalColor2; }
                            else { CPixel = finalColor1; }
                        }
                        if (x >= e1 && x < d3 && y >= c2 && y < c1)
                        {
                            if (d0 - x < y - c4) { CPixel = finalColor1; }
                            else { CPixel = finalColor2; }
                        }
                        if (x >= e1 && x < d3 && y >= b3 && y < b2)
                        {
                            if (x - e4 < b0 - y) { CPixel = finalColor2; }
                            else { CPixel = finalColor1; }
                        }

                        if (iLines == true)
                        {
                            // Same three-boundary lines as BC, drawn over the split colours.
                            if (x == e3 || x == d1 - 1) { if (y >= c3 && y < b1) { CPixel = finalColor2b2; } }
                            if (x == e2 || x == d2 - 1) { if (y >= c2 && y < b2) { CPixel = finalColor2b2; } }
                            if (x == e1 || x == d3 - 1) { if (y >= c1 && y < b3) { CPixel = finalColor2b2; } }
                            if (y == c3 || y == b1 - 1) { if (x >= e3 && x < d1) { CPixel = finalColor2b2; } }
                            if (y == c2 || y == b2 - 1) { if (x >= e2 && x < d2) { CPixel = finalColor2b2; } }
                            if (y == c1 || y == b3 - 1) { if (x >= e1 && x < d3) { CPixel = finalColor2b2; } }
                        }
                        dst[x, y] = CPixel;
                    }
            }

            // FR2 changes colour at all four corners. Each outer side band takes colour 2 only
            // between its two corner diagonals and colour 1 in the corner triangles, while the
            // outer top and bottom rows are plain colour 1. The inner ring exchanges the colours.
            if (iChoice == (int)ChoiceList.FR2)// revert 4c on efpibrowser both color-Bicolor
            {
                for (int y = rect.Top; y < rect.Bottom; y++)
                    for (int x = rect.Left; x < rect.Right; x++)
                    {
                        CPixel = src[x, y];
                        if (x >= e3 && x < e2 && y >= c3 && y < b1)
                        {
                            // A pixel must lie below the top-left diagonal and above the
                            // bottom-left one to take colour 2 here.
                            if (x - e4 <= y - c4 && x - e4 < b0 - y) { CPixel = finalColor2; }
                            else { CPixel = finalColor1; }
                        }
                        if (x >= d2 && x < d1 && y >= c3 && y < b1)
                        {
                            // The term d0 - x - 1 makes the rightmost column, where d0 - x is 1,
                            // count as 0, like the leftmost column on the left side, so the
                            // top-right corner pixel falls on the diagonal just as the top-left
                            // one does. At the bottom, the strict < against b0 - y does the same
                            // job, because b0 - y is already 1 on the last row.
                            if (d0 - x <= b0 - y && d0 - x - 1 <= y - c4) { CPixel = finalColor2; }
                            else { CPixel = finalColor1; }
                        }
                        // The outer top and bottom rows have no diagonal test here; the corner
                        // squares lie in the full-height side bands, whose tests decide them.
                        if (x >= e2 && x < d2 && y >= c3 && y < c2) { CPixel = finalColor1; }
                        if (x >= e2 && x < d2 && y >= b2 && y < b1) { CPixel = finalColor1; }
                        if (x >= e2 && x < e1 && y >= c2 && y < b2)
                        {
                            if (x - e4 <= y - c4 && x - e4 < b0 - y) { CPixel = finalColor1; }
                            else { CPixel = finalColor2; }
                        }
                        if (x >= d3 && x < d2 && y >= c2 && y < b2)
                        {
                            if (d0 - x <= b0 - y && d0 - x - 1 <= y - c4) { CPixel = finalColor1; }
                            else { CPixel = finalColor2; }
                        }
                        // The inner top and bottom rows take colour 2, the opposite of the outer
                        // rows.
                        if (x >= e1 && x < d3 && y >= c2 && y < c1) { CPixel = finalColor2; }
                        if (x >= e1 && x < d3 && y >= b3 && y < b2) { CPixel = finalColor2; }

                        if (iLines == true)
                        {
                            if (x == e3 || x == d1 - 1) { if (y >= c3 && y < b1) { CPixel = finalColor2b2; } }
                            if (x == e2 || x == d2 - 1) { if (y >= c2 && y < b2) { CPixel = finalColor2b2; } }
                            if (x == e1 || x == d3 - 1) { if (y >= c1 && y < b3) { CPixel = finalColor2b2; } }
                            if (y == c3 || y == b1 - 1) { if (x >= e3 && x < d1) { CPixel = finalColor2b2; } }
                            if (y == c2 || y == b2 - 1) { if (x >= e2 && x < d2) { CPixel = finalColor2b2; } }
                            if (y == c1 || y == b3 - 1) { if (x >= e1 && x < d3) { CPixel = finalColor2b2; } }
                        }
                        dst[x, y] = CPixel;
                    }
            }
            // FR3 uses three rings. The outer band gets diagonal tests, the second ring (sized by
            // iWidthInt) is filled with the averaged colour, and the innermost ring (sized by
            // iWidthMid) repeats the outer tests with the colours exchanged. After the swap in
            // OnSetRenderInfo, those two sizes come from the WidthMid and WidthInt sliders
            // respectively.
            if (iChoice == (int)ChoiceList.FR3)// revert 2c with middle face + Bicolor
            {
                for (int y = rect.Top; y < rect.Bottom; y++)
                    for (int x = rect.Left; x < rect.Right; x++)
                    {
                        CPixel = src[x, y];
                        if (x >= e3 && x < e2 && y >= c3 && y < b1)
                        {
                            // Colour 1 needs both x - e4 <= y - c4 and x - e4 >= b0 - y. Near the
                            // bottom-left corner this picks the triangle cut off by that corner's
                            // diagonal; the rest of the left band takes colour 2.
                            if (x - e4 > y - c4 || x - e4 < b0 - y) { CPixel = finalColor2; }
                            else { CPixel = finalColor1; }
                        }
                        if (x >= d2 && x < d1 && y >= c3 && y < b1)
                        {
                            // Colour 2 needs both d0 - x <= b0 - y and d0 - x - 1 > y - c4. Near
                            // the top-right corner this picks the triangle above that corner's
                            // diagonal; the rest of the right band takes colour 1.
                            if (d0 - x > b0 - y || d0 - x - 1 <= y - c4) { CPixel = finalColor1; }
                            else { CPixel = finalColor2; }
                        }
                        // The outer top row takes colour 2 and the outer bottom row colour 1, with
                        // no diagonal tests.
                        if (x >= e2 && x < d2 && y >= c3 && y < c2) { CPixel = finalColor2; }
                        if (x >= e2 && x < d2 && y >= b2 && y < b1) { CPixel = finalColor1; }
                        // The second ring, from e2 to e1 and its mirrors, is filled entirely with
                        // the averaged colour finalColor2b1.
                        if (x >= e2 && x < e1 && y >= c2 && y < b2) { CPixel = finalColor2b1; }
                        if (x >= d3 && x < d2 && y >= c2 && y < b2) { CPixel = finalColor2b1; }
                        if (x >= e2 && x < d2 && y >= c2 && y < c1) { CPixel = finalColor2b1; }
                        if (x >= e2 && x < d2 && y >= b3 && y < b2) { CPixel = finalColor2b1; }
                        // The innermost ring, from e1 to e0 and its mirrors, reuses the outer side
                        // tests with colours 1 and 2 exchanged, and its top and bottom rows also
                        // invert the outer ones.
                        if (x >= e1 && x < e0 && y >= c1 && y < b3)
                        {
                            if (x - e4 > y - c4 || x - e4 < b0 - y) { CPixel = finalColor1; }
                            else { CPixel = finalColor2; }
                        }
                        if (x >= d4 && x < d3 && y >= c1 && y < b3)
                        {
                            if (d0 - x > b0 - y || d0 - x - 1 <= y - c4) { CPixel = finalColor2; }
                            else { CPixel = finalColor1; }
                        }
                        if (x >= e0 && x < d4 && y >= c1 && y < c0) { CPixel = finalColor1; }
                        if (x >= e0 && x < d4 && y >= b4 && y < b3) { CPixel = finalColor2; }
                        if (iLines == true)
                        {
                            // Lines now trace all four ring boundaries (e3, e2, e1, e0 and their
                            // mirrors), each clipped to its own ring's extent.
                            if (x == e3 || x == d1 - 1) { if (y >= c3 && y < b1) { CPixel = finalColor2b2; } }
                            if (x == e2 || x == d2 - 1) { if (y >= c2 && y < b2) { CPixel = finalColor2b2; } }
                            if (x == e1 || x == d3 - 1) { if (y >= c1 && y < b3) { CPixel = finalColor2b2; } }
                            if (x == e0 || x == d4 - 1) { if (y >= c0 && y < b4) { CPixel = finalColor2b2; } }
                            if (y == c3 || y == b1 - 1) { if (x >= e3 && x < d1) { CPixel = finalColor2b2; } }
                            if (y == c2 || y == b2 - 1) { if (x >= e2 && x < d2) { CPixel = finalColor2b2; } }
                            if (y == c1 || y == b3 - 1) { if (x >= e1 && x < d3) { CPixel = finalColor2b2; } }
                            if (y == c0 || y == b4 - 1) { if (x >= e0 && x < d4) { CPixel = finalColor2b2; } }
                        }
                        dst[x, y] = CPixel;
                    }
            }
            // FR4 has FR3's three rings with FR2's four-corner tests. The outer side bands take
            // colour 2 between their corner diagonals, the outer top and bottom rows take colour
            // 1, the second ring takes the average, and the innermost ring exchanges the colours,
            // with its top and bottom rows in colour 2.
            if (iChoice == (int)ChoiceList.FR4)// revert 2c with middle face on 4 corners + Bicolor
            {
                for (int y = rect.Top; y < rect.Bottom; y++)
                    for (int x = rect.Left; x < rect.Right; x++)
                    {
                        CPixel = src[x, y];
                        if (x >= e3 && x < e2 && y >= c3 && y < b1)
                        {
                            if (x - e4 <= y - c4 && x - e4 < b0 - y) { CPixel = finalColor2; }
                            else { CPixel = finalColor1; }
                        }
                        if (x >= d2 && x < d1 && y >= c3 && y < b1)
                        {
                            // As in FR2, the -1 on d0 - x keeps the right-side diagonals aligned
                            // with the left-side ones.
                            if (d0 - x <= b0 - y && d0 - x - 1 <= y - c4) { CPixel = finalColor2; }
                            else { CPixel = finalColor1; }
                        }
                        if (x >= e2 && x < d2 && y >= c3 && y < c2) { CPixel = finalColor1; }
                        if (x >= e2 && x < d2 && y >= b2 && y < b1) { CPixel = finalColor1; }
                        if (x >= e2 && x < e1 && y >= c2 && y < b2) { CPixel = finalColor2b1; }
                        if (x >= d3 && x < d2 && y >= c2 && y < b2) { CPixel = finalColor2b1; }
                        if (x >= e2 && x < d2 && y >= c2 && y < c1) { CPixel = finalColor2b1; }
                        if (x >= e2 && x < d2 && y >= b3 && y < b2) { CPixel = finalColor2b1; }
                        if (x >= e1 && x < e0 && y >= c1 && y < b3)
                        {
                            if (x - e4 <= y - c4 && x - e4 < b0 - y) { CPixel = finalColor1; }
                            else { CPixel = finalColor2; }
                        }
                        if (x >= d4 && x < d3 && y >= c1 && y < b3)
                        {
                            if (d0 - x <= b0 - y && d0 - x - 1 <= y - c4) { CPixel = finalColor1; }
                            else { CPixel = finalColor2; }
                        }
                        if (x >= e0 && x < d4 && y >= c1 && y < c0) { CPixel = finalColor2; }
                        if (x >= e0 && x < d4 && y >= b4 && y < b3) { CPixel = finalColor2; }
                        if (iLines == true)
                        {
                            // Same four-boundary lines as FR3, drawn last so that they cover the
                            // ring colours.
                            if (x == e3 || x == d1 - 1) { if (y >= c3 && y < b1) { CPixel = finalColor2b2; } }
                            if (x == e2 || x == d2 - 1) { if (y >= c2 && y < b2) { CPixel = finalColor2b2; } }
                            if (x == e1 || x == d3 - 1) { if (y >= c1 && y < b3) { CPixel = finalColor2b2; } }
                            if (x == e0 || x == d4 - 1) { if (y >= c0 && y < b4) { CPixel = finalColor2b2; } }
                            if (y == c3 || y == b1 - 1) { if (x >= e3 && x < d1) { CPixel = finalColor2b2; } }
                            if (y == c2 || y == b2 - 1) { if (x >= e2 && x < d2) { CPixel = finalColor2b2; } }
                            if (y == c1 || y == b3 - 1) { if (x >= e1 && x < d3) { CPixel = finalColor2b2; } }
                            if (y == c0 || y == b4 - 1) { if (x >= e0 && x < d4) { CPixel = finalColor2b2; } }
                        }
                        dst[x, y] = CPixel;
                    }
            }
        }
    }
}
