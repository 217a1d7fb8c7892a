using PaintDotNet;
using System;
using System.Reflection;
using System.Globalization;
using System.ComponentModel;

namespace MoireEffect
{
    public class PluginSupportInfo : IPluginSupportInfo
    {
        public string Author
        {
            get
            {
                return "MelraRio"; //Write here the Author's name
            }
        }

        public string Copyright
        {
            get
            {
                // Indexing [0] requires the assembly to carry an AssemblyCopyrightAttribute, or
                // the getter throws; DisplayName likewise needs an AssemblyProductAttribute.
                return ((AssemblyCopyrightAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
            }
        }

        public string DisplayName
        {
            get
            {
                return ((AssemblyProductAttribute)this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product; //The pluggin Title
            }
        }

        public Version Version
        {
            get
            {
                return this.GetType().Assembly.GetName().Version; //The pluggin Version
            }
        }

        public Uri WebsiteUri
        {
            get
            {
                return new Uri("http://forums.getpaint.net/index.php?showtopic=8450"); //The pluggin Website
            }
        }

		public string plugin_browser_Keywords
		{
			get
			{
				// Keywords are separated by "|"; only the exact names "fr" and "ru" select their
				// cases, any other culture gets the default list.
				switch (CultureInfo.CurrentUICulture.Name)
				{
					case "fr": { return "moire|texture"; }
					case "ru": { return "ru|Муар|moire|texture"; }
					default: return "moire|texture";
				}
			}
		}

		public string plugin_browser_Description
		{
			get
			{
				// Same texts and culture test as StaticDescription in MoireFx, so the two match
				// only while both are edited together.
				switch (CultureInfo.CurrentUICulture.Name)
				{
					case "fr": { return "Code original Moire venant des exemples fournis avec CodeLab, revisité."; }
					case "ru": { return "Revised code Moire included in the Codelab samples."; }
					default: { return "Revised code Moire included in the Codelab samples."; }
				}
			}
		}
    }
}
