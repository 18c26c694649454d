/*
 * Exposes two textures embedded in the assembly as a strongly typed wrapper. One ResourceManager
 * is created on first access and reused. Each texture property asks it for an object by name and
 * casts the result to Texture2D, using the Culture override when one is set.
 */
using System.Reflection;
using UnityEngine;
namespace RadarBuilder2D.Properties
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        /// <summary>
        /// Stays null until ResourceManager is first read, then holds the single shared manager.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// While null, lookups use the current thread's UI culture, as ResourceManager.GetObject
        /// does for a null culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((object.ReferenceEquals(resourceMan, null)))
                {
                    // The base name must match the embedded resources name in this assembly for
                    // any lookup to find its data.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RadarBuilder2D.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }

                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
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

        internal static Texture2D RadarBuilder
        {
            get
            {
                // GetObject returns null for an unknown name, so the cast then yields null; a
                // stored object of another type makes the cast throw.
                object obj = ResourceManager.GetObject("RadarBuilder", resourceCulture);
                return ((Texture2D)(obj));
            }
        }

        internal static Texture2D RadarBuilderLogo
        {
            get
            {
                // Same lookup as RadarBuilder under its own resource name.
                object obj = ResourceManager.GetObject("RadarBuilderLogo", resourceCulture);
                return ((Texture2D)(obj));
            }
        }
    }
}
