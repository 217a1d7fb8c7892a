/*
 * Strongly typed access to the embedded resource set named SeamlessTextureMaker.Resource, exposing
 * the Icon bitmap through a ResourceManager that is created on first use.
 */
using System.Reflection;
using System.Resources;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace SeamlessTextureMaker
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource
    {

        /// <summary>
        /// Created by the first read of ResourceManager and reused by every later lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Culture passed to every lookup; while it is null, ResourceManager uses the current UI
        /// culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The base name must match the embedded resource's name in this assembly, or
                    // lookups throw.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SeamlessTextureMaker.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        internal static global::System.Drawing.Bitmap Icon
        {
            get
            {
                // Looks up the entry named Icon; the cast throws if the stored object is not a
                // Bitmap.
                object obj = ResourceManager.GetObject("Icon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
