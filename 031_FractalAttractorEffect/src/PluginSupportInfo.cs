using System;
using System.Reflection;
using System.Resources;
using System.Globalization;

using PaintDotNet;

namespace FractalAttractorEffect
{
    /// <summary>
    /// Referenced by the PluginSupportInfo attribute on the effect class.
    /// </summary>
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
                // Requires the assembly to carry an AssemblyCopyrightAttribute; with none,
                // indexing [0] throws.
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
                // The same assembly version that the effect's help window shows.
                return this.GetType().Assembly.GetName().Version;
            }
        }

        public Uri WebsiteUri
        {
            get
            {
                return new Uri("http://forums.getpaint.net/index.php?showtopic=111491");
            }
        }

        /// <summary>
        /// Keywords separated by "|". For "ru", Cyrillic and English terms are both included.
        /// </summary>
        public string plugin_browser_Keywords
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "texture|fractale|attraction";

                    case "ru":
                        return "ru|Фрактал аттрактор|texture|fractal|attractor";

                    default:
                        return "texture|fractal|attractor";
                }
            }
        }

        /// <summary>
        /// Returns the same texts as StaticDescription in the effect class, using the same culture
        /// switch.
        /// </summary>
        public string plugin_browser_Description
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "Attraction fractale effet de génération de fractale inspiré par http://fractal-gallery.example/fractals/thorn";

                    case "ru":
                        return "Fractal attractor texture generator inspired by http://fractal-gallery.example/fractals/thorn";

                    default:
                        return "Fractal attractor texture generator inspired by http://fractal-gallery.example/fractals/thorn";
                }
            }
        }
    }
}
