using System;
using System.Globalization;
using System.Reflection;
using PaintDotNet;

namespace HexaGrid
{
	/// <summary>
	/// PluginSupportInfo
	/// </summary>
	public class PluginSupportInfo : IPluginSupportInfo
	{
  		public string Author
  		{
  			get
  			{
  				return "Sample Author";
  			}
		}
  					
  		public string Copyright
  		{
   			get
   			{
    			// Index [0] requires the assembly to declare AssemblyCopyrightAttribute; without
    			// it, this getter throws.
    			return ((AssemblyCopyrightAttribute)(this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0])).Copyright;
   			}
  		}
  			
		public string DisplayName
  		{
   			get
   			{
				// Same requirement for AssemblyProductAttribute.
				return ((AssemblyProductAttribute)(this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0])).Product;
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
				return new Uri("http://forums.getpaint.net/index.php?showtopic=4279");
			}
		}
		
		public string plugin_browser_Keywords
		{
			get
			{
				// Matches only the exact names "fr" and "ru"; every other culture gets the English
				// keywords, which are separated by '|'.
				switch (CultureInfo.CurrentUICulture.Name)
				{
					case "fr":
						return "outil|générateur|grille|nid|abeille|hexagonale";
					case "ru":
						return "шестиугольная|сетка|генератор|соты";
				}
				return "hexagonal|grid|generator|honeycomb";
			}
		}
		
		public string plugin_browser_Description
		{
			get
			{
				switch (CultureInfo.CurrentUICulture.Name)
				{
					case "fr":
						return "Outil de création de grilles hexagonales (nid d'abeille).";
					case "ru":
						return "Инструмент для создания шестиугольных сеток (ячеек).";
				}
				return "Tool for creating hexagonal grids (honeycomb).";
			}
		}
	}
}
