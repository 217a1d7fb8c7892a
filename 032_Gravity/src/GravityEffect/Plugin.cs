using System;
using System.Drawing;
using System.Collections.Generic;

using PaintDotNet;
using PaintDotNet.Effects;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;
using System.Reflection;

using System.Globalization;

[assembly: AssemblyTitle("Gravity Effect")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("Gravity")]

namespace GravityEffect
{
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
                // Reads the first AssemblyCopyrightAttribute declared on the assembly that
                // contains this type.
                return ((AssemblyCopyrightAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            }
        }
        public string DisplayName
        {
            get
            {
                // Comes from the AssemblyProduct attribute declared at the top of this file, so
                // the display name follows that value.
                return ((AssemblyProductAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
            }
        }
        public Version Version
        {
            get
            {
                // Taken from the assembly name, the same source the help text uses in
                // OnCustomizeConfigUIWindowProperties.
                return this.GetType().Assembly.GetName().Version;
            }
        }
        public Uri WebsiteUri
        {
            get
            {
                return new Uri("http://forums.getpaint.net/index.php?showtopic=7968");
            }
        }
        public string plugin_browser_Keywords
        {
            get
            {
                // Matches the culture name exactly, so only the neutral names "fr" and "ru" pick a
                // translation; a specific culture such as "fr-FR" falls to the English default.
                // Keywords are separated by '|'.
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "gravité|déformation|pixel|transparent";
                    case "ru":
                        return "ru|Гравитация|gravity|distortion|pixel|transparent";
                    default:
                        return "gravity|distortion|pixel|transparent";
                }
            }
        }
        public string plugin_browser_Description
        {
            get
            {
                // Uses the same exact-name match as the keywords; the Russian branch returns the
                // same English text as the default.
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "Les pixels avec transparence sont remplis par les pixels au-dessus comme par gravité. Il est possible de choisir la direction.";
                    case "ru":
                        return "The pixels with transparency are filled by the pixels above as by gravity. It is possible to choose the direction.";
                    default:
                        return "The pixels with transparency are filled by the pixels above as by gravity. It is possible to choose the direction."; 
                }
            }
        }
    }

    /// <summary>
    /// Registers the effect together with its support info and renders it; settings go from the
    /// property collection into the fields below before each render.
    /// </summary>
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Gravity")]
    public class GravityFx : PropertyBasedEffect
    {
        /// <summary>
        /// Captured once, when the class is first initialized, as the culture's English name.
        /// StaticName, StaticCopyright and OnCreateConfigUI compare it with "French" and "Russian",
        /// so a UI culture change after that point is not seen, and a culture whose English name
        /// adds a region in parentheses gets the English text.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;
        //Gets the Assembly icon
        public static Bitmap StaticImage
        {
            get
            {
                // Looks up the bitmap named "Icon" through the generated resource class.
                return Gravity.Resource.Icon;
            }
        }
        public static string StaticDescription
        {
            get
            {
                // Uses the same exact culture switch as PluginSupportInfo;
                // OnCustomizeConfigUIWindowProperties puts this text in the help window.
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "Les pixels avec transparence sont remplis par les pixels au-dessus comme par gravité. Il est possible de choisir la direction.";
                    case "ru":
                        return "The pixels with transparency are filled by the pixels above as by gravity. It is possible to choose the direction.";
                    default:
                        return "The pixels with transparency are filled by the pixels above as by gravity. It is possible to choose the direction.";
                }
            }
        }
        public static string StaticCopyright
        {
            get
            {
                // Unlike the description, this member chooses its language from CICC; the text
                // becomes the last part of the help window content.
                if (CICC == "French")
                {
                    return "Copyright ©2017 par MelraRio\nTous droits réservés.";
                }
                else if (CICC == "Russian")
                {
                    return "Copyright \u00a9MelraRio, 2017\nВсе права защищены.";
                }
                else
                {
                    return "Copyright \u00a92017 by MelraRio\nAll rights reserved.";
                }
            }
        }
        public static string StaticName
        {
            get
            {
                // Used both as the effect name passed to the base constructor and as the dialog
                // title.
                if (CICC == "French")
                {
                    return "Gravité";
                }
                else if (CICC == "Russian")
                {
                    return "Гравитация";
                }
                else
                {
                    return "Gravity";
                }
            }
        }
        //Gets where the Effect is on the menu
        public static string StaticSubMenuName
        {
            get
            {
                return SubmenuNames.Distort;
            }
        }

        /// <summary>
        /// Gravity directions. The declaration order gives the integers that RenderRI compares with
        /// orient: Left 0, Right 1, Up 2, Down 3, Null 4. Up packs kept pixels toward the top, Down
        /// toward the bottom, and Null moves nothing.
        /// </summary>
        public enum ChoiceO
        {
            Left, Right, Up, Down, Null
        }
        /// <summary>
        /// Replacement choices, read as integers in replace: Tr 0 is the primary color with alpha
        /// forced to 0, Pc 1 the primary color, Sc 2 the secondary color, and Or 3 the unchanged
        /// source pixel.
        /// </summary>
        public enum ChoiceR
        {
            Tr, Pc, Sc, Or
        }
        /// <summary>
        /// This enum defines the UI for the effect
        /// </summary>
        public enum PropertyNames
        {
            Orientation,
            /// <summary>
            /// Red, Green, Blue and Alpha are per-channel thresholds for TestPx; a value of -1
            /// turns that channel off.
            /// </summary>
            Red,
            Green,
            Blue,
            Alpha,
            /// <summary>
            /// When set, Green and Blue take the Red value, both in the dialog and in
            /// OnSetRenderInfo.
            /// </summary>
            RGB,
            /// <summary>
            /// Flips TestPx from "above the threshold" to "below the threshold", and also inverts
            /// the line comparison that Sim uses.
            /// </summary>
            Test,
            /// <summary>
            /// Collapses neighbouring columns or rows that match while pixels are being packed.
            /// </summary>
            Sim,
            Replace
        }
        /// <summary>
        /// Copies of the dialog values, written by OnSetRenderInfo and read by RenderRI and TestPx;
        /// orient and replace hold the enum choices as integers.
        /// </summary>
        int orient, replace, red, green, blue, alpha;
        /// <summary>
        /// init records that the current settings have already been rendered; RenderRI may clear
        /// sim when orient is Null.
        /// </summary>
        bool rgb, test, init, sim;

        /// <summary>
        /// EffectFlags.Configurable makes the host show the dialog built below before the effect is
        /// applied.
        /// </summary>
        public GravityFx()
            : base(StaticName, StaticImage, StaticSubMenuName, EffectFlags.Configurable)
        {
        }

        /// <summary>
        /// Defaults are Down, Transparent, Red/Green/Blue at -1 (off) and Alpha at 0. With these,
        /// TestPx keeps any pixel whose alpha is above 0, so fully transparent pixels are removed
        /// and the rest fall to the bottom.
        /// </summary>
        protected override PropertyCollection OnCreatePropertyCollection()
        {
            List<Property> props = new List<Property>();
            props.Add(StaticListChoiceProperty.CreateForEnum(PropertyNames.Orientation, ChoiceO.Down, false));
            props.Add(StaticListChoiceProperty.CreateForEnum(PropertyNames.Replace, ChoiceR.Tr, false));
            // Range is -1 to 255; -1 lies below every channel value, and TestPx treats it as the
            // channel being switched off.
            props.Add(new Int32Property(PropertyNames.Red, -1, -1, 255));
            props.Add(new Int32Property(PropertyNames.Green, -1, -1, 255));
            props.Add(new Int32Property(PropertyNames.Blue, -1, -1, 255));
            // Only Alpha starts enabled, at 0, so by default the effect acts on transparency
            // alone.
            props.Add(new Int32Property(PropertyNames.Alpha, 0, -1, 255));
            props.Add(new BooleanProperty(PropertyNames.RGB, false));
            props.Add(new BooleanProperty(PropertyNames.Test, false));
            props.Add(new BooleanProperty(PropertyNames.Sim, false));

            List<PropertyCollectionRule> propRules = new List<PropertyCollectionRule>();

            // Links the Red, Green and Blue sliders according to the RGB checkbox; OnSetRenderInfo
            // also copies red into green and blue when rgb is set, so rendering matches the link.
            propRules.Add(
            new LinkValuesBasedOnBooleanRule<int, Int32Property>
            (
                new object[] { PropertyNames.Red, PropertyNames.Green, PropertyNames.Blue }, PropertyNames.RGB, false));

            return new PropertyCollection(props, propRules);
        }

        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            // Starts from the default controls and then adjusts the captions. The two control
            // lookups come first because every language branch names the choice values through
            // them.
            ControlInfo configUI = PropertyBasedEffect.CreateDefaultConfigUI(props);
            PropertyControlInfo replace = configUI.FindControlForPropertyName(PropertyNames.Replace);
            PropertyControlInfo BPC = configUI.FindControlForPropertyName(PropertyNames.Orientation);
            // Shows orientation as radio buttons instead of the default list control.
            configUI.SetPropertyControlType(PropertyNames.Orientation, PropertyControlType.RadioButton);
            // Clearing the display names leaves each checkbox description as the only visible
            // label for Test and Sim.
            configUI.SetPropertyControlValue(PropertyNames.Test, ControlInfoPropertyNames.DisplayName, string.Empty);
            configUI.SetPropertyControlValue(PropertyNames.Sim, ControlInfoPropertyNames.DisplayName, string.Empty);
            // Each branch sets every caption for one language and returns. The English branch sets
            // no display names for the orientation choices, so they keep the names the control
            // gives them by default.
            if (CICC == "French")
            {
                configUI.SetPropertyControlValue(PropertyNames.Orientation, ControlInfoPropertyNames.DisplayName, "Choisissez le sens de la gravité:");
                BPC.SetValueDisplayName(ChoiceO.Down, "vers le bas");
                BPC.SetValueDisplayName(ChoiceO.Left, "à gauche");
                BPC.SetValueDisplayName(ChoiceO.Right, "à droite");
                BPC.SetValueDisplayName(ChoiceO.Up, "vers le haut");
                BPC.SetValueDisplayName(ChoiceO.Null, "aucun");
                configUI.SetPropertyControlValue(PropertyNames.Replace, ControlInfoPropertyNames.DisplayName, "Choisissez de remplacer la couleur correspondante par:");
                replace.SetValueDisplayName(ChoiceR.Tr, "transparent");
                replace.SetValueDisplayName(ChoiceR.Pc, "couleur primaire");
                replace.SetValueDisplayName(ChoiceR.Sc, "couleur secondaire");
                replace.SetValueDisplayName(ChoiceR.Or, "image d'origine");
                configUI.SetPropertyControlValue(PropertyNames.Red, ControlInfoPropertyNames.DisplayName, "Niveau de Rouge pour la sélection");
                configUI.SetPropertyControlValue(PropertyNames.Green, ControlInfoPropertyNames.DisplayName, "Niveau de Vert pour la sélection");
                configUI.SetPropertyControlValue(PropertyNames.Blue, ControlInfoPropertyNames.DisplayName, "Niveau de Bleu pour la sélection");
                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.DisplayName, "Niveau de transparence pour la sélection");
                // Only the Alpha control carries the hint that -1 disables a channel.
                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.Description, "Mettre la valeur а -1 pour désactiver le canal de couleur");
                configUI.SetPropertyControlValue(PropertyNames.RGB, ControlInfoPropertyNames.DisplayName, "Options:");
                configUI.SetPropertyControlValue(PropertyNames.RGB, ControlInfoPropertyNames.Description, "Rouge, Vert, Bleu ont la même valeur (Curseur Rouge)");
                configUI.SetPropertyControlValue(PropertyNames.Test, ControlInfoPropertyNames.Description, "Inverser le test de sélection");
                configUI.SetPropertyControlValue(PropertyNames.Sim, ControlInfoPropertyNames.Description, "Eliminer les lignes/colonnes identiques");
                return configUI;
            }
            else if (CICC == "Russian")
            {
                configUI.SetPropertyControlValue(PropertyNames.Orientation, ControlInfoPropertyNames.DisplayName, "Направление гравитации:");
                BPC.SetValueDisplayName(ChoiceO.Down, "вниз");
                BPC.SetValueDisplayName(ChoiceO.Left, "влево");
                BPC.SetValueDisplayName(ChoiceO.Right, "вправо");
                BPC.SetValueDisplayName(ChoiceO.Up, "вверх");
                BPC.SetValueDisplayName(ChoiceO.Null, "нет");
                configUI.SetPropertyControlValue(PropertyNames.Replace, ControlInfoPropertyNames.DisplayName, "Заменить соответствующие цвета на:");
                replace.SetValueDisplayName(ChoiceR.Tr, "прозрачность");
                replace.SetValueDisplayName(ChoiceR.Pc, "основной цвет");
                replace.SetValueDisplayName(ChoiceR.Sc, "дополнительный цвет");
                replace.SetValueDisplayName(ChoiceR.Or, "исходное изображение");
                configUI.SetPropertyControlValue(PropertyNames.Red, ControlInfoPropertyNames.DisplayName, "Уровень красного для гравитации");
                configUI.SetPropertyControlValue(PropertyNames.Green, ControlInfoPropertyNames.DisplayName, "Уровень зеленого для гравитации");
                configUI.SetPropertyControlValue(PropertyNames.Blue, ControlInfoPropertyNames.DisplayName, "Уровень синего для гравитации");
                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.DisplayName, "Уровень прозрачности для гравитации");
                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.Description, "Установите уровень в -1 для отключения канала");
                configUI.SetPropertyControlValue(PropertyNames.RGB, ControlInfoPropertyNames.DisplayName, "Варианты:");
                configUI.SetPropertyControlValue(PropertyNames.RGB, ControlInfoPropertyNames.Description, "Связать каналы цвета");
                configUI.SetPropertyControlValue(PropertyNames.Test, ControlInfoPropertyNames.Description, "Переключить критерий выбора");
                configUI.SetPropertyControlValue(PropertyNames.Sim, ControlInfoPropertyNames.Description, "Устранить идентичные строки/столбцы");
                return configUI;
            }
            else
            {
                configUI.SetPropertyControlValue(PropertyNames.Orientation, ControlInfoPropertyNames.DisplayName, "Choose the direction of the gravity:");
                configUI.SetPropertyControlValue(PropertyNames.Replace, ControlInfoPropertyNames.DisplayName, "Choose to replace the matching colors with:");
                replace.SetValueDisplayName(ChoiceR.Tr, "Transparent");
                replace.SetValueDisplayName(ChoiceR.Pc, "Primary color");
                replace.SetValueDisplayName(ChoiceR.Sc, "Secondary color");
                replace.SetValueDisplayName(ChoiceR.Or, "Original image");
                configUI.SetPropertyControlValue(PropertyNames.Red, ControlInfoPropertyNames.DisplayName, "Red level to apply gravity");
                configUI.SetPropertyControlValue(PropertyNames.Green, ControlInfoPropertyNames.DisplayName, "Green level to apply gravity");
                configUI.SetPropertyControlValue(PropertyNames.Blue, ControlInfoPropertyNames.DisplayName, "Blue level to apply gravity");
                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.DisplayName, "Alpha level to apply gravity");
                configUI.SetPropertyControlValue(PropertyNames.Alpha, ControlInfoPropertyNames.Description, "Set the value to -1 to disable the channel");
                configUI.SetPropertyControlValue(PropertyNames.RGB, ControlInfoPropertyNames.DisplayName, "Option:");
                configUI.SetPropertyControlValue(PropertyNames.RGB, ControlInfoPropertyNames.Description, "Linked color channels");
                configUI.SetPropertyControlValue(PropertyNames.Test, ControlInfoPropertyNames.Description, "Reverse the test");
                configUI.SetPropertyControlValue(PropertyNames.Sim, ControlInfoPropertyNames.Description, "Erase similar lines/columns");
                return configUI;
            }
        }

        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            // Help content is plain text, so the "\n" separators in the string built below act as
            // the line breaks.
            props[ControlInfoPropertyNames.WindowHelpContentType].Value = WindowHelpContentType.PlainText;
            // add some help text 
            Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            string about = " V" + version.Major + "." + version.Minor + "." + version.Build + "." + version.Revision + "\n\n" +
            StaticDescription + "\n";
            // and a nice title for the window
            props[ControlInfoPropertyNames.DialogTitle].Value = StaticName;
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + about + "\n" + StaticCopyright;
            // call the base impl
            base.OnCustomizeConfigUIWindowProperties(props);
        }

        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            // The list-choice values are enum members, cast to int so RenderRI can compare them
            // with 0 to 4.
            orient = (int)((StaticListChoiceProperty)newToken.GetProperty(PropertyNames.Orientation)).Value;
            replace = (int)((StaticListChoiceProperty)newToken.GetProperty(PropertyNames.Replace)).Value;
            red = ((Int32Property)newToken.GetProperty(PropertyNames.Red)).Value;
            green = ((Int32Property)newToken.GetProperty(PropertyNames.Green)).Value;
            blue = ((Int32Property)newToken.GetProperty(PropertyNames.Blue)).Value;
            alpha = ((Int32Property)newToken.GetProperty(PropertyNames.Alpha)).Value;
            rgb = ((BooleanProperty)newToken.GetProperty(PropertyNames.RGB)).Value;
            test = ((BooleanProperty)newToken.GetProperty(PropertyNames.Test)).Value;
            sim = ((BooleanProperty)newToken.GetProperty(PropertyNames.Sim)).Value;
            // Mirrors the UI link: with RGB on, the Red threshold controls all three color
            // channels.
            if (rgb)
            {
                green = red;
                blue = red;
            }
            // Cleared for every new token so that the next render pass recomputes the whole
            // selection with the new values.
            init = false;
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        }
        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            // Each call covers a slice of the rectangle list. RenderRI ignores the rectangle it is
            // given and processes the whole selection on the first call after OnSetRenderInfo, so
            // later calls write nothing.
            for (int i = startIndex; i < (startIndex + length); ++i)
            {
                Rectangle rect = rois[i];
                RenderRI(DstArgs.Surface, SrcArgs.Surface, rect);
            }
        }
        void RenderRI(Surface dst, Surface src, Rectangle rect)
        {
            EnvironmentParameters.GetSelection(src.Bounds);
            // All reads and writes below use this bounding rectangle of the selection, not the
            // rectangle passed in.
            Rectangle rectSelection = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            // Fill color for gaps: replace 0 keeps the primary color's RGB but sets its alpha to
            // 0, replace 2 uses the secondary color, replace 1 uses the primary color as is, and
            // replace 3 ignores this color and uses the source pixel.
            ColorBgra PrimaryColor = this.EnvironmentParameters.PrimaryColor;
            if (replace == 0)
            {
                PrimaryColor.A = 0;
            }
            else if (replace == 2)
            {
                PrimaryColor = this.EnvironmentParameters.SecondaryColor;
            }
            // Setting init first makes this block run once per settings change, covering every
            // pixel inside the selection bounds.
            if (!init)
            {
                init = true;
                int count = 0;
                ColorBgra CurrentPix;
                // count is the length of the scan axis: the selection width for Left and Right,
                // the height for Up and Down. It sizes identical, which is indexed by offset from
                // Left or Top.
                if (orient == 0 || orient == 1)
                {
                    count = rectSelection.Right - rectSelection.Left;
                }
                else if (orient == 2 || orient == 3)
                {
                    count = rectSelection.Bottom - rectSelection.Top;
                }
                else
                {
                    // Null has no axis to collapse along, so count stays 0 and the duplicate pass
                    // is switched off.
                    sim = false;
                }
                // Entries start true, except index 0, which the scans never recalculate because
                // they begin at Left + 1 or Top + 1: the first column or row has nothing before it
                // to match. Right and Down apply the flag after the last pixel of a row or column,
                // so a true index 0 there would pull the fill back over the last kept pixel.
                bool[] identical = new bool[count];
                for (int c = 1; c < count; c++) { identical[c] = true; }
                if (sim)
                { //Identifying identical lines/columns
                    if (orient == 0 || orient == 1)
                    {
                        // A column counts as identical when every pixel equals the one to its left
                        // in the same row. With Test set the flag is inverted, so the columns that
                        // differ are the ones collapsed.
                        for (int x = rectSelection.Left + 1; x < rectSelection.Right; x++)
                        {
                            bool different = false;
                            for (int y = rectSelection.Top; y < rectSelection.Bottom; y++)
                            {
                                if (src[x, y] != src[x - 1, y])
                                {
                                    different = true;
                                    // Moving y to Bottom ends the row scan at the first mismatch.
                                    y = rectSelection.Bottom;
                                }
                            }
                            if (test) { different = !different; }
                            identical[x - rectSelection.Left] = !different;
                        }
                    }
                    else if (orient == 2 || orient == 3)
                    {
                        // Applies the same test to rows, each compared with the row above it.
                        for (int y = rectSelection.Top + 1; y < rectSelection.Bottom; y++)
                        {
                            bool different = false;
                            for (int x = rectSelection.Left; x < rectSelection.Right; x++)
                            {
                                if (src[x, y] != src[x, y - 1])
                                {
                                    different = true;
                                    x = rectSelection.Right;
                                }
                            }
                            if (test) { different = !different; }
                            identical[y - rectSelection.Top] = !different;
                        }
                    }
                }
                // Left rebuilds each row from its left edge; newX is the next write position and
                // moves forward only for kept pixels.
                if (orient == 0)
                {
                    for (int y = rectSelection.Top; y < rectSelection.Bottom; ++y)
                    {
                        int newX = rectSelection.Left;
                        for (int x = rectSelection.Left; x < rectSelection.Right; ++x)
                        {
                            CurrentPix = src[x, y];
                            // For an identical column the write position steps back one, so its
                            // pixel overwrites the previous kept pixel. Example: columns A, A, B,
                            // all kept, put A at Left, A again at Left, then B at Left + 1, and
                            // the fill starts at Left + 2.
                            if (sim && identical[x - rectSelection.Left] && newX > rectSelection.Left) { newX--; }
                            if (TestPx(CurrentPix))
                            {
                                dst[newX, y] = CurrentPix;
                                newX++;
                            }
                        }
                        // Everything from newX to the right edge is the space left by removed or
                        // merged pixels.
                        for (int x = newX; x < rectSelection.Right; ++x)
                        {
                            if (replace == 3) { dst[x, y] = src[x, y]; }
                            else { dst[x, y] = PrimaryColor; }
                        }
                    }
                }
                else if (orient == 1)
                {
                    // Right mirrors Left starting from the right edge and scanning leftward.
                    for (int y = rectSelection.Top; y < rectSelection.Bottom; ++y)
                    {
                        int newX = rectSelection.Right - 1;
                        for (int x = rectSelection.Right - 1; x >= rectSelection.Left; --x)
                        {
                            CurrentPix = src[x, y];
                            if (TestPx(CurrentPix))
                            {
                                dst[newX, y] = CurrentPix;
                                newX--;
                            }
                            // Here the step back comes after the write: when column x matches
                            // column x - 1, newX returns to the slot just filled so that column x
                            // - 1 overwrites it. Example: A, A, B, all kept, put B at Right - 1
                            // and A twice at Right - 2, so the fill covers only Left.
                            if (sim && identical[x - rectSelection.Left] && newX < rectSelection.Right - 1) { newX++; }
                        }
                        // Fills from the last free slot down to the left edge, reusing the choice
                        // made by replace.
                        for (int x = newX; x >= rectSelection.Left; --x)
                        {
                            if (replace == 3) { dst[x, y] = src[x, y]; }
                            else { dst[x, y] = PrimaryColor; }
                        }
                    }
                }
                else if (orient == 2)
                {
                    // Up is Left with rows and columns swapped: each column is packed toward Top,
                    // and newY plays the role of newX.
                    for (int x = rectSelection.Left; x < rectSelection.Right; ++x)
                    {
                        int newY = rectSelection.Top;
                        for (int y = rectSelection.Top; y < rectSelection.Bottom; ++y)
                        {
                            CurrentPix = src[x, y];
                            if (sim && identical[y - rectSelection.Top] && newY > rectSelection.Top) { newY--; }
                            if (TestPx(CurrentPix))
                            {
                                dst[x, newY] = CurrentPix;
                                newY++;
                            }
                        }
                        // The rows below the last kept pixel of this column take the replacement.
                        for (int y = newY; y < rectSelection.Bottom; ++y)
                        {
                            if (replace == 3) { dst[x, y] = src[x, y]; }
                            else { dst[x, y] = PrimaryColor; }
                        }
                    }
                }
                else if (orient == 3)
                {
                    // Down is Right transposed: each column is scanned upward from the bottom and
                    // packed toward it, with the step back after the write as in Right.
                    for (int x = rectSelection.Left; x < rectSelection.Right; ++x)
                    {
                        int newY = rectSelection.Bottom - 1;
                        for (int y = rectSelection.Bottom - 1; y >= rectSelection.Top; --y)
                        {
                            CurrentPix = src[x, y];
                            if (TestPx(CurrentPix))
                            {
                                dst[x, newY] = CurrentPix;
                                newY--;
                            }
                            if (sim && identical[y - rectSelection.Top] && newY < rectSelection.Bottom - 1) { newY++; }
                        }
                        for (int y = newY; y >= rectSelection.Top; --y)
                        {
                            if (replace == 3) { dst[x, y] = src[x, y]; }
                            else { dst[x, y] = PrimaryColor; }
                        }
                    }
                }
                else if (orient == 4)
                {
                    // Null keeps every pixel in place: kept pixels are copied, the rest are
                    // replaced, and with replace 3 the result equals the source.
                    for (int x = rectSelection.Left; x < rectSelection.Right; ++x)
                    {
                        for (int y = rectSelection.Bottom - 1; y >= rectSelection.Top; --y)
                        {
                            CurrentPix = src[x, y];
                            if (TestPx(CurrentPix))
                            {
                                dst[x, y] = CurrentPix;
                            }
                            else if (replace == 3) { dst[x, y] = CurrentPix; }
                            else { dst[x, y] = PrimaryColor; }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns true, meaning "keep and move", when any enabled channel (threshold 0 or more) is
        /// strictly above its threshold, or strictly below it when test is set. With every
        /// threshold at -1 nothing passes and the whole selection becomes fill. Example with the
        /// defaults: alpha 0 and px.A 0 gives false; px.A 1 gives true.
        /// </summary>
        bool TestPx(ColorBgra px)
        {
            bool result = false;
            if (test)
            {
                // With test set, a threshold of 0 can never pass, since no channel value is below
                // 0.
                if (alpha >= 0 && px.A < alpha) { result = true; }
                if (red >= 0 && px.R < red) { result = true; }
                if (green >= 0 && px.G < green) { result = true; }
                if (blue >= 0 && px.B < blue) { result = true; }
            }
            else
            {
                if (alpha >= 0 && px.A > alpha) { result = true; }
                if (red >= 0 && px.R > red) { result = true; }
                if (green >= 0 && px.G > green) { result = true; }
                if (blue >= 0 && px.B > blue) { result = true; }
            }
            return result;
        }
    }
}
