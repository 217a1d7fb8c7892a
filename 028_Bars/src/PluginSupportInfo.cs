using PaintDotNet;
using System;
using System.Reflection;
using System.Globalization;

namespace Bars
{
    public class PluginSupportInfo : IPluginSupportInfo
    {
        public string Author => "MelraRio";
        /// <summary>
        /// Takes the first AssemblyCopyrightAttribute on the assembly; DisplayName uses the same
        /// pattern to read the product name.
        /// </summary>
        public string Copyright => ((AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
        public string DisplayName => ((AssemblyProductAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
        public Version Version => GetType().Assembly.GetName().Version;
        public System.Uri WebsiteUri => new Uri("http://forums.getpaint.net/index.php?showtopic=4279");

#pragma warning disable IDE1006 // Naming Styles
#pragma warning disable IDE0051 // Remove unused private members
        /// <summary>
        /// Keywords are separated by '|' and chosen by the exact culture Name, as in
        /// StaticDescription.
        /// </summary>
        public string plugin_browser_Keywords
#pragma warning restore IDE1006 // Naming Styles
#pragma warning restore IDE0051 // Remove unused private members
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "barre|générateur|aléatoire";
                    case "ru":
                        return "ru|Полосы|bar|generator|random";
                    default:
                        return "bar|generator|random";
                }
            }
        }

#pragma warning disable IDE1006 // Naming Styles
#pragma warning disable IDE0051 // Remove unused private members
        /// <summary>
        /// Returns the same text as BarsPlugin.StaticDescription for each culture.
        /// </summary>
        public string plugin_browser_Description
#pragma warning restore IDE1006 // Naming Styles
#pragma warning restore IDE0051 // Remove unused private members
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "Barres aléatoires en deux couleurs.";
                    case "ru":
                        return "Полосы Random bars in two colors.";
                    default:
                        return "Random bars in two colors.";
                }
            }
        }
    }
}
