using System;
using System.Globalization;
using System.Reflection;
using PaintDotNet;

namespace DistortingMirror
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
				// The assembly must carry an AssemblyCopyrightAttribute; indexing [0] into an
				// empty result throws.
				return ((AssemblyCopyrightAttribute)base.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
			}
		}

		public string DisplayName
		{
			get
			{
				// Likewise requires an AssemblyProductAttribute on the assembly.
				return ((AssemblyProductAttribute)base.GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
			}
		}

		public Version Version
		{
			get
			{
				return base.GetType().Assembly.GetName().Version;
			}
		}

		public Uri WebsiteUri
		{
			get
			{
				return new Uri("http://forums.getpaint.net/index.php?showtopic=19440");
			}
		}

		public string plugin_browser_Keywords
		{
			get
			{
				// Only the exact culture names "fr" and "ru" get their own lists; the keywords are
				// separated by vertical bars.
				string text = CultureInfo.CurrentUICulture.Name;
				bool flag = text == "fr";
				string result;
				if (flag)
				{
					result = "miroir|déformant|amusement";
				}
				else
				{
					bool flag2 = text == "ru";
					if (flag2)
					{
						result = "ru|Кривое зеркало|distorting|mirror|amusement";
					}
					else
					{
						result = "distorting|mirror|amusement";
					}
				}
				return result;
			}
		}

		public string plugin_browser_Description
		{
            get
            {
                var text = CultureInfo.CurrentUICulture.Name;
                switch (text)
                {
                    case "fr":
                        return "Déformation comme un miroir qu'on trouve dans une foire aux manèges.";
                    case "ru":
                        return "Mirror distortion you might have in an amusement park.";
                    default:
                        return "Mirror distortion you might have in an amusement park.";
                }
            }
        }
    }
}
