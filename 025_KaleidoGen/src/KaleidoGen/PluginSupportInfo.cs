using PaintDotNet;
using System;

namespace KaleidoGen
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
				// Requires the assembly to carry an AssemblyCopyrightAttribute, because element 0
				// of the returned array is read directly.
				return ((System.Reflection.AssemblyCopyrightAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false)[0]).Copyright;
			}
		}

		public string DisplayName
		{
			get
			{
				// The product attribute doubles as the display name, with the same requirement
				// that it exists.
				return ((System.Reflection.AssemblyProductAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false)[0]).Product;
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
				return new Uri("http://forums.getpaint.net/index.php?showtopic=4852");
			}
		}

        // translation

        public string plugin_browser_Keywords
        {
            get
            {
                // Matches the exact culture name, so "fr-FR" is not "fr" and gets the default
                // English keywords.
                switch (System.Globalization.CultureInfo.CurrentUICulture.Name)
                {
                    // Keywords are separated by "|".
                    case "fr": return "générateur|aléatoire|forme|kaleidoscope";
                    case "ru": return "ru|Калейдоскоп-генератор|generator|form|kaleidoscope|random";
                    default: return "generator|form|kaleidoscope|random";
                }
            }
        }

        public string plugin_browser_Description
        {
            get
            {
                switch (System.Globalization.CultureInfo.CurrentUICulture.Name)
                {
                    case "fr": return "Génère de nombreuses formes symétriques aléatoires comme dans un kaleidoscope.";
                    case "ru": return "Generate symmetrically lot of random forms as in a kaleidoscope.";
                    default: return "Generate symmetrically lot of randoms forms as in a kaleidoscope.";
                }
            }
        }
    }
}
