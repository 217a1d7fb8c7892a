using System;
using System.Globalization;
using PaintDotNet;

namespace RandLinesEffect
{
    public class PluginSupportInfo : IPluginSupportInfo
    {
        public string Author
        {
            get
            {
                return "Plugin Author";
            }
        }

        public string Copyright
        {
            get
            {
                // Reads the first AssemblyCopyrightAttribute declared directly on this assembly;
                // if none is present, indexing [0] throws instead of yielding null.
                return ((System.Reflection.AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false)[0]).Copyright;
            }
        }

        public string DisplayName
        {
            get
            {
                // Takes the product name the same way, so the display name follows the assembly's
                // AssemblyProductAttribute.
                return ((System.Reflection.AssemblyProductAttribute)GetType().Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false)[0]).Product;
            }
        }

        public Version Version
        {
            get
            {
                return GetType().Assembly.GetName().Version;
            }
        }

        public Uri WebsiteUri
        {
            get
            {
                return new Uri("http://forums.getpaint.net/index.php?showtopic=7630");
            }
        }

        public string plugin_browser_Keywords
        {
            get
            {
                // String switch compares the whole culture name, so only the neutral "fr" matches;
                // a specific culture such as "fr-FR" falls to the default list.
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr": return "générateur|ligne|courbe|Bézier|aléatoire";
                    case "ru": return "ru|Случайные линии|generator|line|curve|bezier|random";

                    default: return "generator|line|curve|bezier|random";
                }
            }
        }
        public string plugin_browser_Description
        {
            get
            {
                // Uses the same exact-name matching as the keywords; the "ru" case returns the
                // same English text as the default.
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr": return "Générateur de lignes droites ou courbes aléatoire. L'utilisation avec la transparence et la superposition de nombreuses lignes de couleurs variables donne des résultats intéressants.";
                    case "ru": return "Generator of random straight lines or bezier curves. The use with transparency and superimposition of many lines of variable colors gives interesting results.";

                    default: return "Generator of random straight lines or bezier curves. The use with transparency and superimposition of many lines of variable colors gives interesting results.";
                }
            }
        }
    }
}
