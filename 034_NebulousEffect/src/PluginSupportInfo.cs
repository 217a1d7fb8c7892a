using System;
using System.Reflection;
using System.Globalization;
using PaintDotNet;

namespace NebulousEffect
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
                // Takes the first AssemblyCopyrightAttribute on the assembly; the [0] index throws
                // if the assembly has none.
                var copyright = ((AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;

                return copyright;
            }
        }

        public string DisplayName
        {
            get
            {
                // The display name is the assembly's product attribute, and it is subject to the
                // same first-element lookup.
                var displayName = ((AssemblyProductAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
                
                return displayName;
            }
        }

        public Version Version
        {
            get
            {
                // This is the same version the effect's help text prints.
                return GetType().Assembly.GetName().Version;
            }
        }

        public Uri WebsiteUri
        {
            get
            {
                return new Uri("http://forums.getpaint.net/index.php?showtopic=111774");
            }
        }

        /// <summary>
        /// Returns a pipe-separated keyword list; only the exact codes "fr" and "ru" get translated
        /// lists, and every other culture gets the English one.
        /// </summary>
        public string plugin_browser_Keywords
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "générateur|texture|nébuleuse|arc-en-ciel|fractale";
                    case "ru":
                        return "ru|Туманность|nebulous|fractal|rainbow|generator|texture";
                    default:
                        return "nebulous|fractal|rainbow|generator|texture";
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
                        return "Générateur de texture nébuleuse aux couleurs arc-en-ciel.";
                    case "ru":
                        return "Генератор текстуры радужной туманности.";
                    default:
                        return "Nebulous Rainbow texture generator.";
                }
            }
        }
    }
}
