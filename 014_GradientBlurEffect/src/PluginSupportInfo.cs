using System;
using System.Reflection;
using System.Globalization;

using PaintDotNet;

namespace GradientBlurEffect
{
    public class PluginSupportInfo : IPluginSupportInfo
    {

        #region Interface Methods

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
                // Reads the first AssemblyCopyrightAttribute declared on the assembly; with none
                // declared, attr[0] throws IndexOutOfRangeException.
                object[] attr = this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                object cd = (AssemblyCopyrightAttribute)attr[0];
                return ((AssemblyCopyrightAttribute)cd).Copyright;
            }

        }

        public string DisplayName
        {

            get
            {
                object[] attr = this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                object cd = (AssemblyProductAttribute)attr[0];
                return ((AssemblyProductAttribute)cd).Product;
            }

        }

        public Version Version
        {

            get
            {
                // This is the assembly version, not the file version.
                return this.GetType().Assembly.GetName().Version;
            }

        }

        public Uri WebsiteUri
        {

            get
            {
                return new Uri("http://forums.getpaint.net/index.php?showtopic=6532");
            }

        }
        #endregion Interface Methods


        #region Plug-in Browser Attribute Methods

        public string plugin_browser_Keywords
        {

            get
            {

                // format: terms separated by |
                switch (System.Globalization.CultureInfo.CurrentUICulture.Name)
                {
                    // The switch matches the exact culture name, so only the neutral cultures "fr"
                    // and "ru" get these strings; a UI culture of "fr-FR" yields the English
                    // default.
                    case "fr": return "dégradé|progressif|gradient|flou|radial|centre";

                    case "ru": return "ru|Градиентное размытие|gradient|radial|blur|center";

                    default: return "gradient|radial|blur|center";
                }
            }
        }

        public string plugin_browser_Description
        {

            get
            {
                // Same exact-name match as the keywords; the "ru" case returns the English text.
                switch (System.Globalization.CultureInfo.CurrentUICulture.Name)
                {
                    case "fr": return "Flou dégradé progessif depuis/vers le centre.";

                    case "ru": return "Gradient Blur from/to the center.";

                    default: return "Gradient Blur from/to the center.";
                }
            }
        }

        #endregion Plug-in Browser Attribute Methods

    }
}
