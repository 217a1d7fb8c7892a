/*
 * Fills the selection with a grid of swatches taken from Paint.NET's active palette, repeated a
 * chosen number of times. OnCreatePropertyCollection defines the two repeat counts and the
 * orientation flag, and OnCreateConfigUI labels them in the UI language. OnSetRenderInfo then
 * reads the settings and copies the palette into CurrentColors and nbcol. OnRender calls Render
 * for each region of interest, and Render maps every pixel to a cell of a 16×6 grid, or 6×16 when
 * vertical, stretched over the selection's bounding box. These fields must be filled by
 * OnSetRenderInfo before any rendering reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Reflection;
using PaintDotNet.Effects;
using PaintDotNet;
using PaintDotNet.AppModel;
using PaintDotNet.IndirectUI;
using PaintDotNet.PropertySystem;

namespace FillPaletteEffect
{
    ///////////////////////////////////////////////////////////////
    public class PluginSupportInfo : IPluginSupportInfo
    {
        public string Author => "MelraRio";
        /// <summary>
        /// Reads the assembly attribute and indexes element 0, so the assembly must carry this
        /// attribute or the getter throws; the same applies to the product name below.
        /// </summary>
        public string Copyright => ((AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
        public string DisplayName => ((AssemblyProductAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
        public Version Version => GetType().Assembly.GetName().Version;
        public Uri WebsiteUri => new Uri("http://forums.getpaint.net/index.php?showtopic=112111");

        // Typage de l'effet pour Plugins_Browser_V1-2+
        public string plugin_browser_Keywords
        {
            get
            {
                // Matches only the exact culture names "fr" and "ru". A specific culture such as
                // "fr-FR" has a different Name and gets the English text.
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr": return "remplir|palette"; // =Keywords
                    case "ru": return "заполнение|палитра"; // =Keywords
                    default: return "fill|palette"; // =Keywords
                }
            }
        }
        public string plugin_browser_Description
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr": return "Remplir la sélection avec la palette active de couleurs."; // =Description
                    case "ru": return "Заполнение области выделения цветами из активной палитры."; // =Description
                    default: return "Fill from current palette."; // =Description
                }
            }
        }
    }

    ///////////////////////////////////////////////////////////////
    [PluginSupportInfo(typeof(PluginSupportInfo), DisplayName = "Fill from Palette")]
    public class FillPaletteEffectPlugin : PropertyBasedEffect
    {
        ///////////////////////////////////////////////////////////////
        // Nom de l'outil apparaissant dans le menu
        public static string StaticName
        {
            get
            {
                // CICC holds the culture's English name, so only the neutral cultures whose names
                // are exactly "French" or "Russian" match; "French (France)" falls through to
                // English.
                if (CICC == "French") { return "Remplir depuis Palette"; }
                if (CICC == "Russian") { return "Заполнение из палитры"; }
                return "Fill from Palette";
            }
        }
        // Texte apparaissant dans l'item Help
        public static string StaticDescription
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr": return "Remplir la sélection avec la palette active de couleurs."; // =StaticDescription
                    case "ru": return "Заполнение области выделения цветами из активной палитры."; // =StaticDescription
                    default: return "Fill from current palette."; // =StaticDescription
                }
            }
        }
        // Langue de l'interface, pour la traduction
        public static string CICC = CultureInfo.CurrentUICulture.EnglishName;
        ///////////////////////////////////////////////////////////////
        // Texte apparaissant dans l'item Help
        public static string StaticCopyright
        {
            get
            {
                if (CICC == "French") { return "Copyright © 2018 par MelraRio\nTous droits réservés."; }   // =StaticCopyright
                if (CICC == "Russian") { return "Copyright ©MelraRio, 2018\nВсе права защищены."; }
                return "Copyright © 2018 by MelraRio\nAll rights reserved.";  // =StaticCopyright
            }
        }
        ///////////////////////////////////////////////////////////////
        // Icône de l'outil
        public static Image StaticIcon { get { return new Bitmap(typeof(FillPaletteEffectPlugin), "FillPalette.png"); } }
        // Emplacement de l'outil dans le menu de Paint.NET
        public static string SubmenuName { get { return "Tools"; } }
        ///////////////////////////////////////////////////////////////
        // Constructeur de l'outil
        public FillPaletteEffectPlugin() : base(StaticName, StaticIcon, SubmenuName, EffectFlags.Configurable) { }
        ///////////////////////////////////////////////////////////////
        // CHARGEMENT DES PARAMETRES INITIAUX DE FillPaletteEffect
        protected override PropertyCollection OnCreatePropertyCollection()
        {
            // Both repeat counts are limited to 1–10 with a default of 1, so the division by
            // repeatX and repeatY in Render never divides by zero.
            return new PropertyCollection(new List<Property>
            {
                new Int32Property(PropertyNames.repeatX, 1, 1, 10),
                new Int32Property(PropertyNames.repeatY, 1, 1, 10),
                new BooleanProperty(PropertyNames.Vertic, false)
            });
        }
        ///////////////////////////////////////////////////////////////
        // PREPARATION DE L'INTERFACE UTILISATEUR DE FillPaletteEffect
        protected override ControlInfo OnCreateConfigUI(PropertyCollection props)
        {
            ControlInfo configUI = CreateDefaultConfigUI(props);
            // The checkbox gets an empty display name here. Its localized text is carried only by
            // the Description set in each language branch below.
            configUI.SetPropertyControlValue(PropertyNames.Vertic, ControlInfoPropertyNames.DisplayName, "");
            if (CICC == "French")
            {
                configUI.SetPropertyControlValue(PropertyNames.repeatX, ControlInfoPropertyNames.DisplayName, "Répétition horizontale");
                configUI.SetPropertyControlValue(PropertyNames.repeatY, ControlInfoPropertyNames.DisplayName, "Répétition verticale");
                configUI.SetPropertyControlValue(PropertyNames.Vertic, ControlInfoPropertyNames.Description, "Orientation verticale");
            }
            else if (CICC == "Russian")
            {
                configUI.SetPropertyControlValue(PropertyNames.repeatX, ControlInfoPropertyNames.DisplayName, "Повтор по горизонтали");
                configUI.SetPropertyControlValue(PropertyNames.repeatY, ControlInfoPropertyNames.DisplayName, "Повтор по вертикали");
                configUI.SetPropertyControlValue(PropertyNames.Vertic, ControlInfoPropertyNames.Description, "Расположить по вертикали");
            }
            else
            {
                configUI.SetPropertyControlValue(PropertyNames.repeatX, ControlInfoPropertyNames.DisplayName, "Repeat horizontally");
                configUI.SetPropertyControlValue(PropertyNames.repeatY, ControlInfoPropertyNames.DisplayName, "Repeat vertically");
                configUI.SetPropertyControlValue(PropertyNames.Vertic, ControlInfoPropertyNames.Description, "Vertical way");
            }
            return configUI;
        }
        ///////////////////////////////////////////////////////////////
        // Titre et aide de la fenêtre
        protected override void OnCustomizeConfigUIWindowProperties(PropertyCollection props)
        {
            Property CI_SO_pdnProp = props[ControlInfoPropertyNames.WindowHelpContentType];
            // The help content assembled below contains only text and line breaks, so it is shown
            // as plain text.
            CI_SO_pdnProp.Value = WindowHelpContentType.PlainText;
            Version V_Version = Assembly.GetExecutingAssembly().GetName().Version;
            string S_Version = " V" + V_Version.Major + "." + V_Version.Minor + "." + V_Version.Build + "." + V_Version.Revision
                + "\n\n" + StaticDescription + "\n"; // =StaticDescription
            props[ControlInfoPropertyNames.WindowTitle].Value = StaticName; // Modify the title bar with single text for UI flows
            props[ControlInfoPropertyNames.WindowHelpContent].Value = StaticName + S_Version + "\n" + StaticCopyright; // =StaticCopyright
            // Called after the window properties are set, so the base method receives the modified
            // collection.
            base.OnCustomizeConfigUIWindowProperties(props); // To overwrite
        }
        ///////////////////////////////////////////////////////////////
        // CHARGEMENT DES PARAMETRES EN COURS DE FillPaletteEffect
        private float repeatX;
        private float repeatY;
        private bool vertic;
        /// <summary>
        /// Recomputed in OnSetRenderInfo as the number of palette entries kept, which is at most
        /// 96. Render uses it to wrap cell indexes.
        /// </summary>
        private int nbcol = 96;
        /// <summary>
        /// Holds the kept palette colours packed at the front. Slots from nbcol to 95 stay default
        /// and are never read, because indexes are taken modulo nbcol.
        /// </summary>
        ColorBgra[] CurrentColors;
        //--------------------------------------------------------------
        protected override void OnSetRenderInfo(PropertyBasedEffectConfigToken newToken, RenderArgs dstArgs, RenderArgs srcArgs)
        {
            // The integer settings are stored as floats so that the cell-size divisions in Render
            // keep their fractions.
            repeatX = newToken.GetProperty<Int32Property>(PropertyNames.repeatX).Value;
            repeatY = newToken.GetProperty<Int32Property>(PropertyNames.repeatY).Value;
            vertic = newToken.GetProperty<BooleanProperty>(PropertyNames.Vertic).Value;

            // Copie des 96 couleurs de la palette ; après le premier blanc opaque, les blancs opaques suivants sont ignorés.
            CurrentColors = new ColorBgra[96];
            // The loop below reads entries 0 through 95 of this list.
            IReadOnlyList<ColorBgra> P = base.Services.GetService<IPalettesService>().CurrentPalette;
            nbcol = 0;
            bool passIt = false;
            for (int i = 0; i < 96; ++i)
            {
                // An entry is kept if it is not opaque white, or if no opaque white has been seen
                // yet. The test runs before passIt is set, so the first white itself is kept.
                // Example: red, white, blue, white, white keeps red, white, blue, giving nbcol =
                // 3.
                if ((P[i].A != 255) || (P[i].R != 255) || (P[i].G != 255) || (P[i].B != 255) || (passIt == false))
                {
                    CurrentColors[nbcol] = P[i];
                    nbcol = nbcol + 1;
                }
                if ((P[i].A == 255) && (P[i].R == 255) && (P[i].G == 255) && (P[i].B == 255))
                {
                    passIt = true;
                }
            }

            // Passes the token and surfaces on to the base class after the effect's own fields are
            // ready.
            base.OnSetRenderInfo(newToken, dstArgs, srcArgs);
        } // F onSetRenderInfo

        ///////////////////////////////////////////////////////////////
        // FillPaletteEffect - Application de l'effet

        protected override void OnRender(Rectangle[] rois, int startIndex, int length)
        {
            // An empty batch returns at once without touching any field.
            if (length == 0) return;
            for (int i = startIndex; i < startIndex + length; ++i) { Render(DstArgs.Surface, SrcArgs.Surface, rois[i]); }
        }

        private void Render(Surface dst, Surface src, Rectangle rect)
        {
            // Gérer la sélection globale
            Rectangle RSel = EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt();
            // Cells are sized from the selection's bounding box, not from the current region of
            // interest. Every region therefore lines up on the same grid.
            int L = RSel.Right - RSel.Left;
            int H = RSel.Bottom - RSel.Top;
            // The 16 columns by 6 rows give 96 cells, one per palette slot; the vertical option
            // swaps them. Example: L = 320 with repeatX = 2 gives 320/16/2 = 10 pixels per cell.
            float unitX = L / 16f; float unitY = H / 6f;
            if (vertic)
            {
                unitX = L / 6f; unitY = H / 16f;
            }
            unitX = unitX / repeatX; unitY = unitY / repeatY;
            // A zero-width or zero-height bounding box would make the unit 0. Setting it to 1
            // keeps the divisions at 214 and 218 from dividing by zero.
            if (unitX == 0) { unitX = 1; }
            if (unitY == 0) { unitY = 1; }

            int p, o; float c = 0f;
            for (int y = rect.Top; y < rect.Bottom; y++)
            {
                // The row of cells depends only on y, so it is computed once per scanline.
                o = (int)((y - RSel.Top) / unitY);
                // Cancellation is checked once per scanline, so a cancelled render leaves the rest
                // of this rectangle unwritten.
                if (IsCancelRequested) { return; }
                for (int x = rect.Left; x < rect.Right; x++)
                {
                    p = (int)((x - RSel.Left) / unitX);
                    // Horizontally, palette slots run along rows: o = 7, p = 20 gives (7%6)*16 +
                    // 20%16 = 16 + 4 = 20. Vertically, they run down columns instead. The modulos
                    // make the grid repeat.
                    if (vertic) { c = (float)((p % 6) * 16 + (o % 16)); }
                    else { c = (float)((o % 6) * 16 + (p % 16)); }
                    // The modulo wraps indexes when white entries were dropped. For example, with
                    // nbcol = 90, cell 93 uses colour 3.
                    ColorBgra C = CurrentColors[(int)c % nbcol];

                    // The palette colour, including its alpha, replaces the pixel; the source
                    // pixel is not blended in.
                    dst[x, y] = C;
                }
            }
        }
        ///////////////////////////////////////// ENUMARETION DES "ControlInfoPropertyNames"; // Names to access the properties of the effect
        public enum PropertyNames : int { repeatX, repeatY, Vertic }

    } // C FillPaletteEffectPlugin // C'est parti !
} // N FillPaletteEffect
