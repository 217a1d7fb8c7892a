#region UICulture

using System;
using System.Reflection;
using System.Globalization;
using PaintDotNet;

#endregion


namespace SpiroShapesEffect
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
                // Requires the assembly to carry an AssemblyCopyrightAttribute; if none is
                // present, the returned array is empty and the [0] index throws.
                return ((AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            }
        }

        public string DisplayName
        {
            get
            {
                // Reads the product name the same way, so the assembly also needs an
                // AssemblyProductAttribute or this getter throws.
                return ((AssemblyProductAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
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
                return new Uri("http://forums.getpaint.net/index.php?showtopic=2949");
            }

        }



        #region PdnInfo fields

        /// <summary>
        /// Keywords are separated by '|'.
        /// </summary>
        public string plugin_browser_Keywords
        {
            get
            {
                // The culture Name matches only the neutral names "fr" and "ru"; a specific
                // culture such as "fr-CA" falls through to the English default.
                switch(CultureInfo.CurrentUICulture.Name)
                {
                    case "fr": // French Language
                        return "forme spirale|spirale|theta|ligne|courbe|forme|circulaire";

                    case "ru": // Russian Language
                        return "ru|Формы спиралей|spiroshape|theta|line|curve|shape|circular";

                    default: // English
                        return "spiroshape|theta|line|curve|shape|circular";
                }
            }
        }


        public string plugin_browser_Description
        {
            get
            {
                switch(CultureInfo.CurrentUICulture.Name)
                {
                    case "fr": // French Language
                        return "Formes spirales utilisant la méthode des courbes 'theta'. Une autre manière de dessiner des lignes, des courbes et des formes.";

                    case "ru": // Russian Language
                        return "Circular shapes using 'Theta' curves methode. Another way to draw amazing lines/curves and shapes.";

                    default: // English
                        return "Circular shapes using 'Theta' curves methode. Another way to draw amazing lines/curves and shapes.";

                }
            }
        }
        #endregion

    }
}
