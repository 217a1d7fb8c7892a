using System;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Reflection;

using PaintDotNet;

namespace XYCoordsEffect
{
    public class PluginSupportInfo: IPluginSupportInfo
    {
        public string Author { get { return "MelraRio"; } }
        /// <summary>
        /// Reads the first AssemblyCopyrightAttribute on this assembly, so the text comes from
        /// assembly metadata and not from a literal here; the product name on the next line works
        /// the same way.
        /// </summary>
        public string Copyright { get { return ((AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright; } }
        public string DisplayName { get { return ((AssemblyProductAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product; } }
        public Version Version { get { return (GetType().Assembly.GetName().Version); } }
        public Uri WebsiteUri { get { return new Uri("http://forums.getpaint.net/index.php?showtopic=111783"); } }

        public string plugin_browser_Keywords
        {
            get
            {
                // The match is on the exact culture name, so only the neutral "fr" and "ru"
                // cultures get translations; a specific culture such as "fr-FR" falls to the
                // English default.
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr": return "coordonnée|grille|carte|orthonormal";
                    case "ru": return "ru|X,Y (координаты)|coordinates|grid|map|orthonormal";
                    default: return "coordinates|grid|map|orthonormal";
                }
            }
        }

        public string plugin_browser_Description
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr": return "Ecrit les coordonnées sur l'image (aide pour carte).";
                    case "ru": return "Нанесение координат X,Y (разметка)";
                    default: return "Place X,Y Coordinates (map helper).";
                }
            }
        }
    }
}
