using System;
using System.Reflection;
using PaintDotNet;
using System.Globalization;


namespace PaintDotNet.Effects {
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
                // Takes the first AssemblyCopyrightAttribute on the assembly. If the assembly has
                // none, indexing [0] throws IndexOutOfRangeException, and DisplayName below
                // behaves the same way.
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
                return new Uri("http://forums.getpaint.net/index.php?showtopic=9300");
            }

        }

        public string plugin_browser_Keywords
        {
            get
            {
                // Matches the exact culture name, so only the neutral cultures "fr" and "ru" get
                // their own strings. A specific culture such as "fr-FR" falls through to the
                // default.
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "tampon|tâche|éclaboussure";
                    case "ru":
                        return "ru|Брызги|stamps|splash|paint spot";
                    default:
                        return "stamp|splash|paint spot";
                }
            }
        }
        public string plugin_browser_Description
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.Name)
                {
                    case "fr":
                        return "Créer/ajouter des tâches et éclaboussures...";
                    case "ru":
                        return "Create/add splashes/stamps, etc...";
                    default:
                        return "Create/add splashes/stamps, etc...";
                }
            }
        }
    }
}
