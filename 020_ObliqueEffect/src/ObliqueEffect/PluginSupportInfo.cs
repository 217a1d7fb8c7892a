using PaintDotNet;
using System;
using System.Globalization;
using System.Reflection;

namespace ObliqueEffect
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
                // Needs an AssemblyCopyrightAttribute on the assembly; with none, the [0] index
                // throws instead of returning a value.
                return ((AssemblyCopyrightAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            }
        }
        public string DisplayName
        {
            get
            {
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
                return new Uri("http://forums.getpaint.net/index.php?showtopic=2524");
            }
        }

        /// <summary>
        /// Returns pipe-separated search terms. Only the exact names "fr" and "ru" get their own
        /// lists, so a region name such as "fr-FR" gets the default list.
        /// </summary>
        public string plugin_browser_Keywords
        {
            get
            {
                switch (System.Globalization.CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "distortion|oblique|incliner|pencher";
                    case "ru":
                        return "ru|Наклон|distortion|oblique|incline";
                    default:
                        return "distortion|oblique|incline";
                }
            }
        }
        /// <summary>
        /// Uses the same culture test as the keywords; the texts match ObliqueFx.StaticDescription
        /// case for case.
        /// </summary>
        public string plugin_browser_Description
        {
            get
            {
                switch (System.Globalization.CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "Incline ou penche textes ou images, verticalement, horizontalement ou les deux.";
                    case "ru":
                        return "Incline texts or images, vertically horizontally or both.";
                    default:
                        return "Incline texts or images, vertically horizontally or both.";
                }
            }
        }
    }
}
