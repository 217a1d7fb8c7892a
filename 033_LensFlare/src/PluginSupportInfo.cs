using System;
using System.Reflection;

using PaintDotNet;

using System.Globalization;


namespace LensFlare
{
    public class PluginSupportInfo : IPluginSupportInfo
    {
        /// <summary>
        /// Read once at type initialization, so a later change of CurrentUICulture is not seen.
        /// Only the exact names "fr" and "ru" match the switches below; a regional name such as
        /// "fr-CA" falls through to English.
        /// </summary>
        public static string CICC = CultureInfo.CurrentUICulture.Name;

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
                // Assumes the assembly declares an AssemblyCopyrightAttribute; indexing [0] on an
                // empty result throws.
                return ((AssemblyCopyrightAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            }
        }

        public string DisplayName
        {
            get
            {
                // The product attribute doubles as the display name and is subject to the same
                // requirement that the attribute be present.
                return ((AssemblyProductAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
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
                return new Uri("http://forums.getpaint.net/index.php?showtopic=112248");
            }
        }

        /// <summary>
        /// Keywords are separated by '|'.
        /// </summary>
        public string plugin_browser_Keywords
        {
            get
            {
                switch (CICC)
                {
                    case "fr": return "lentille|optique|éclat|lumineux|lumière|cercle|hexagone|soleil";
                    case "ru": return "объектив|блик|вспышка|свет|круг|солнце";
                    default: return "lens|flare|light|optical|circle|hexagon|sun";
                }
            }
        }

        public string plugin_browser_Description
        {
            get
            {
                switch (CICC)
                {
                    case "fr": return "Ajout un éclat optique (flare). L'effet recherche le point le plus blanc/brillant comme origine de la lumière.";
                    case "ru": return "Добавление оптической яркости (блика). Эффект ищет самый яркий (белый)пиксель в качестве источника света.";
                    default: return "Add an optical flare. It looks for the brightest/whitest pixel as origin of the light.";
                }
            }
        }
    }
}
