using PaintDotNet;
using System;
using System.Reflection;
using System.Globalization;

namespace OverlinerEffect
{
    public class PluginSupportInfo : IPluginSupportInfo
    {
        public string Author => "PluginAuthor";

        public string Copyright
        {
            get
            {
                // The assembly must declare an AssemblyCopyrightAttribute; the first one returned
                // is used.
                AssemblyCopyrightAttribute copyrightAttribute = (AssemblyCopyrightAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0];
                return copyrightAttribute.Copyright;
            }
        }

        public string DisplayName
        {
            get
            {
                // The same rule holds here: the assembly must declare AssemblyProductAttribute,
                // and its Product text becomes the display name.
                AssemblyProductAttribute productAttribute = (AssemblyProductAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0];
                return productAttribute.Product;
            }
        }

        public Version Version => this.GetType().Assembly.GetName().Version;

        public Uri WebsiteUri => new Uri(@"http://forums.getpaint.net/index.php?showtopic=7186");

        public string plugin_browser_Keywords
        {
            get
            {
                // Only exact culture names match, so "fr" matches but "fr-FR" or "ru-RU" falls
                // through to the English default.
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        // Keywords are one string with '|' between entries.
                        return @"overliner|bord|entre|stylize|frontière|bordure|limite|zone";
                    case "ru":
                        return @"маркер|граница|край|стилизация|предел";
                    default:
                        return @"overliner|border|between|stylize|edge|area";
                }
            }
        }

        public string plugin_browser_Description
        {
            get
            {
                // Uses the same exact-name culture match as the keywords.
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return @"Ajoute un bord avec deux couleurs entre les zones de couleurs différentes.";
                    case "ru":
                        return @"Добавление двухцветных штрихов между областями различных цветов.";
                    default:
                        return @"Adds an edge with two colors between areas of different colors.";
                }
            }
        }
    }
}
