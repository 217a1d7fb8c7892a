using System;
using System.Reflection;
using System.Runtime.CompilerServices;

using System.Globalization;

namespace PaintDotNet.Effects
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
				return ((AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
			}
		}
		public string DisplayName
		{
			get
			{
				return ((AssemblyProductAttribute)GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
			}
		}
		public Version Version
		{
			get
			{
				return GetType().Assembly.GetName().Version;
			}
		}
		public Uri WebsiteUri
		{
			get
			{
				return new Uri("http://forums.getpaint.net/index.php?showtopic=5121");
			}
		}

		public string plugin_browser_Keywords
		{
			get
			{
				// Only the exact culture names "fr" and "ru" select other text, so a regional name
				// such as "fr-FR" falls through to the default.
				switch (CultureInfo.CurrentUICulture.Name)
				{
					case "fr": return "spirographe|polygone|spirale";
					case "ru": return "ru" + "|" + "Спирограф" + "|" + "spirograph|polygon|spiral";
				}
				return "spirograph|polygon|spiral";
			}
		}
		public string plugin_browser_Description
		{
			get
			{
				switch (CultureInfo.CurrentUICulture.Name)
				{
					case "fr": return "Dessine des polygones en alternant les couleurs avec une rotation/réduction à chaque pas.";
					case "ru": return "Draw alternated centered polygons with rotate/reduce at each step.";
				}
				return "Draw alternated centered polygons with rotate/reduce at each step.";
			}
		}
	}

}
