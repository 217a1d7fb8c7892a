using System;
using System.Globalization;
using System.Drawing.Drawing2D;
using PaintDotNet;
using VolutesEffect;

namespace VolutesEffect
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
                return ((System.Reflection.AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false)[0]).Copyright;
            }
        }

        public string DisplayName
        {
			get
			{
				return ((System.Reflection.AssemblyProductAttribute)GetType().Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false)[0]).Product;
			}
		}

        public Version Version
        {
            get
            {
                // Comes from the assembly's version number, not from a hard-coded value.
                return GetType().Assembly.GetName().Version;
            }
        }

        public Uri WebsiteUri
        {
            get
            {
                return new Uri("http://forums.getpaint.net/index.php?showtopic=14478");
            }
        }

        public string plugin_browser_Keywords
        {
            get
            {
                // Matches the whole culture name exactly, so "fr-FR" does not hit the "fr" case
                // and gets the default English text.
                switch (System.Globalization.CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        // The French list replaces the English terms outright.
                        return "courbe|générateur|branche|herbe|volute|plante|feuille";
                    case "ru":
                        // The Russian list keeps the English terms next to its own.
                        return "ru|Завитки|curve|generator|branch|grass|volute|plant|leaf";
                    default:
                        return "curve|generator|branch|grass|volute|plant|leaf";
                }
            }
        }

        public string plugin_browser_Description
        {
            get
            {
                switch (System.Globalization.CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "Générateur complexe de courbes aléatoires avec points (plante, branche, feuille).";
                    case "ru":
                        // The Russian description is the same as the default.
                        return "Complex generator of random curves with points (plant, branch, leaf).";
                    default:
                        return "Complex generator of random curves with points (plant, branch, leaf).";
                }
            }
        }
    }
}
