using System;
using PaintDotNet;
using PaintDotNet.Effects;
namespace NewtonFractalEffect
{
	public class PluginSupportInfo : IPluginSupportInfo
	{   public string Author{get{return "Plugin Author";}}
		/// <summary>
		/// Takes element [0] of the attribute array, so the assembly must carry this attribute;
		/// with none the array is empty and indexing throws.
		/// </summary>
		public string Copyright{get{return ((System.Reflection.AssemblyCopyrightAttribute)GetType().Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false)[0]).Copyright;}}
		public string DisplayName{get{return ((System.Reflection.AssemblyProductAttribute)GetType().Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false)[0]).Product;}}
		public new Version Version{get{return GetType().Assembly.GetName().Version;}}
		public Uri WebsiteUri{get{return new Uri("http://plugins.example/newton-fractal");}}
        public string plugin_browser_Keywords
        { get
            {
                // Compares the full culture name exactly, so "fr-FR" does not match "fr" and gets
                // the default English text.
                switch (System.Globalization.CultureInfo.CurrentUICulture.Name)
                {
                    case "fr": return "générateur|arc-en-ciel|newton|fractale|texture";
                    case "ru": return "ru|фрактала Ньютона|generator|rainbow|newton|fractal|texture";
                    default: return "generator|rainbow|newton|fractal|texture";
                }
            }
        }
        public string plugin_browser_Description
    { get
            {
                switch (System.Globalization.CultureInfo.CurrentUICulture.Name)
                {
                    case "fr": return "Générateur de texture fractale selon la formule de Newton.";
                    case "ru": return "Структура фрактала Ньютона";
                    default: return "Rainbow texture generator using Newton formula. Newton Fractal Texture";
                }
            }
        }
    }
}
