using System;
using System.Globalization;
using System.Reflection;
using PaintDotNet;

namespace ColorModuloEffect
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
                // Takes the first AssemblyCopyrightAttribute declared on this assembly; indexing
                // [0] throws if the assembly declares none.
                return ((AssemblyCopyrightAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            }
        }

        public string DisplayName
        {
            get
            {
                // Reads the product name the same way, so the assembly must carry an
                // AssemblyProductAttribute.
                return ((AssemblyProductAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
            }
        }

        public Version Version
        {
            get
            {
                // GetType() returns the runtime type, so a subclass defined in another assembly
                // would report that assembly's version.
                return this.GetType().Assembly.GetName().Version;
            }
        }

        public Uri WebsiteUri
        {
            get
            {
                return new Uri("http://forums.getpaint.net/index.php?showtopic=111782");
            }

        }
        
        public string plugin_browser_Keywords
        {
            get
            {
                string cultureLabel = System.Globalization.CultureInfo.CurrentUICulture.Name;
                // Compares the whole culture name exactly, so "fr" matches but "fr-FR" or "ru-RU"
                // falls through to the English default below.
                switch (cultureLabel) {
                    case "fr":
                        return "couleur|modulo|texture|règle|outil|grille";                                     
                    case "ru":
                        return "ru|Цвета по модулю|color|modulo|texture|ruler|tool|grid";                                     
                }
                // Keywords are one string with entries separated by "|".
                return "color|modulo|texture|ruler|tool|grid";                                     
            }
        }
        
        public string plugin_browser_Description
        {
            get
            {
                string cultureLabel = System.Globalization.CultureInfo.CurrentUICulture.Name;
                // Uses the same exact-name culture check as the keywords, so both properties
                // always pick the same language.
                switch (cultureLabel) {
                    case "fr":
                        return "Texture modulo centré de couleurs\nà utiliser de préférence avec un diviseur entier pour avoir des sections égales. \nExemple pour une image 800x600, de bonnes valeurs sont 200, 100, 50, 25, 10, etc.";                                     
                    case "ru":
                        return "Текстура цвета по модулю.\nНаилучшее использование, когда соответствующие делители имеют равные значения.\nНапример, для изображений 800х600 хорошие значения 200, 100, 50, 25, 10 и так далее.";                                     
                }
                // "\n" splits the description into three display lines.
                return "Color modulo Texture centered\nBetter to use it with an entire divisor to have equal sections. \nExample for an 800x600 image, good values are 200, 100, 50, 25, 10, and so on.";
            }
        }
    }
}
