using System;
using System.Reflection;
using PaintDotNet;
using System.Globalization;
namespace coloraberationEffect
{
    public class PluginSupportInfo
        : IPluginSupportInfo
    {
        public string Author
        {
            get { return "MelraRio"; }
        }

        public string Copyright
        {
            // Takes the first AssemblyCopyrightAttribute declared on this assembly. Indexing [0]
            // throws if there is none, so the assembly must declare it.
            get { return ((AssemblyCopyrightAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright; }
        }

        public string DisplayName
        {
            get { return ((AssemblyProductAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product; }
        }

        public Version Version
        {
            get { return this.GetType().Assembly.GetName().Version; }
        }

        public Uri WebsiteUri
        {
            get { return new Uri("http://forums.getpaint.net/index.php?showtopic=19513"); }
        }
        public string plugin_browser_Keywords
        {
            get {
                // Compares the exact culture name, so only the neutral names fr and ru pick a
                // translation. Regional names such as fr-FR get the English default.
                switch(CultureInfo.CurrentUICulture.Name)
        		{
        		case "fr":
        			return  "couleur|aberration|déplacement|canal|RVB";
        		case "ru":
        			return "ru|color|aberration|move|channel|RGB";
        		default :
            		return "color|aberration|move|channel|RGB";
        		}
        	}
        }
        public string plugin_browser_Description
        {
            get {
                switch(CultureInfo.CurrentUICulture.Name)
        		{
        		case "fr":
        			return  "Aberration de couleur. Voici un effet pour déplacer séparément les canaux de couleurs RVB.";
        		case "ru":
        			return "Аберрация цвета";
        		default :
            		return "Color Aberration. This is a plugin to move separatly the RGB channel.";
        		}
        	}
        }
    }
}
