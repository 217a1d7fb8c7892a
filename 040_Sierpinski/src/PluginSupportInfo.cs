using PaintDotNet;
using System;
using System.Globalization;
using System.Reflection;

namespace Sierpinski
{
    public class PluginSupportInfo : IPluginSupportInfo
    {
        /// <summary>
        /// Reads the AssemblyCopyrightAttribute text; indexing [0] throws if the assembly carries
        /// no such attribute.
        /// </summary>
        public string Author
        {
            get
            {
                return ((AssemblyCopyrightAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            }
        }

        /// <summary>
        /// Returns the AssemblyDescriptionAttribute text, with the same requirement that the
        /// attribute exist.
        /// </summary>
        public string Copyright
        {
            get
            {
                return ((AssemblyDescriptionAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false)[0]).Description;
            }
        }

        public string DisplayName
        {
            get
            {
                return ((AssemblyProductAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
            }
        }

        /// <summary>
        /// Taken from the assembly name, so it follows the assembly's version number.
        /// </summary>
        public Version Version => this.GetType().Assembly.GetName().Version;

        public Uri WebsiteUri => new Uri("https://forums.getpaint.net/index.php?showtopic=111494");

        public string plugin_browser_Keywords
        {
            get
            {
                // Matches only the neutral culture names "fr" and "ru"; a specific name such as
                // "fr-FR" falls to the default keywords.
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "sierpinski|fractale|triangle";
                    case "ru":
                        return "ru|Треугольник Серпинского|";
                    default:
                        return "sierpinski|fractal|triangle";
                }
            }
        }

        public string plugin_browser_Description
        {
            get
            {
                // Same culture switch as the keywords; the "ru" branch returns the same text as
                // the default.
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "Triangle de Sierpinski revisité basé sur http://lodev.org/cgtutor/sierpinski.html";
                    case "ru":
                        return "Sierpinski triangle remastered based on http://lodev.org/cgtutor/sierpinski.html";
                    default:
                        return "Sierpinski triangle remastered based on http://lodev.org/cgtutor/sierpinski.html";
                }
            }
        }
    }
}
