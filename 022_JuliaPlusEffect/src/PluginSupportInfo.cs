using System.Globalization;

using PaintDotNet;

namespace JuliaPlusEffect
{
    public class PluginSupportInfo : IPluginSupportInfo
    {
        public string Author => "MelraRio";

        public string Copyright => ((System.Reflection.AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false)[0]).Copyright;

        public string DisplayName => ((System.Reflection.AssemblyProductAttribute)GetType().Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false)[0]).Product;

        public System.Version Version => GetType().Assembly.GetName().Version;

        public System.Uri WebsiteUri => new System.Uri("http://forums.getpaint.net/index.php?showtopic=111880");

        /// <summary>
        /// Keys on the exact culture Name, so only "fr" and "ru" get translated keywords; entries
        /// are separated by '|'.
        /// </summary>
        public string plugin_browser_Keywords => CultureInfo.CurrentUICulture.Name switch
        {
            "fr" => "julia|fractale|texture|générateur|couleur",
            "ru" => "жюлиа|фрактал|текстура|генератор|цвет",
            _ => "julia|fractal|texture|generator|colorful"
        };

        public string plugin_browser_Description => CultureInfo.CurrentUICulture.Name switch
        {
            "fr" => "Le modèle de fractal de Julia avec plus de paramètres.",
            "ru" => "Фрактал Жюлиа с расширенным набором настроек.",
            _ => "Fractal Julia with parameters to travel in.",
        };
    }
}
