/*
 * Loads the application's icons and bitmaps from the assembly's embedded resources through one
 * shared ResourceManager. Each getter asks that manager for an object under a name taken from
 * Localization2.ResourceStrings, passes the culture stored here, and casts the result to Icon or
 * Bitmap. Culture can be set at any time, and every later lookup uses it.
 */
namespace App.Config {
    using System.Diagnostics;
    using System.Resources;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ImageResources {
        /// <summary>
        /// Created on the first read of ResourceManager and reused for every later lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Stays null until Culture is set, and a null culture makes GetObject use the current UI
        /// culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal ImageResources() {}
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is created on first use. Its base name comes from
                // ResourceStrings.ResourceBaseName(), and the resources are looked up in the
                // assembly that holds this class.
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::Localization2.ResourceStrings.ResourceBaseName(), typeof(ImageResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // Every getter reads resourceCulture, so setting this changes the culture for all
            // lookups that follow.
            set {
                resourceCulture = value;
            }
        }
        /// <summary>
        /// GetObject returns null for a name it does not know, and this cast passes that null
        /// through. An object of another type makes the cast throw InvalidCastException. The other
        /// getters behave the same way.
        /// </summary>
        internal static global::System.Drawing.Icon GetIcon() {
            object obj = global::App.Config.ImageResources.ResourceManager.GetObject(global::Localization2.ResourceStrings.IconName(), resourceCulture);
            return ((global::System.Drawing.Icon)(obj));
        }
        /// <summary>
        /// This is the same lookup as GetIcon but with a Bitmap cast, so a resource stored as an
        /// icon under this name would throw here.
        /// </summary>
        internal static global::System.Drawing.Bitmap GetBitmap() {
            object obj = global::App.Config.ImageResources.ResourceManager.GetObject(global::Localization2.ResourceStrings.BitmapName(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        internal static global::System.Drawing.Icon GetAltIcon() {
            object obj = global::App.Config.ImageResources.ResourceManager.GetObject(global::Localization2.ResourceStrings.AltIconName(), resourceCulture);
            return ((global::System.Drawing.Icon)(obj));
        }
        internal static global::System.Drawing.Bitmap GetAltBitmap() {
            object obj = global::App.Config.ImageResources.ResourceManager.GetObject(global::Localization2.ResourceStrings.AltBitmapName(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        internal static global::System.Drawing.Icon GetThirdIcon() {
            object obj = global::App.Config.ImageResources.ResourceManager.GetObject(global::Localization2.ResourceStrings.ThirdIconName(), resourceCulture);
            return ((global::System.Drawing.Icon)(obj));
        }
        internal static global::System.Drawing.Bitmap GetThirdBitmap() {
            object obj = global::App.Config.ImageResources.ResourceManager.GetObject(global::Localization2.ResourceStrings.ThirdBitmapName(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        internal static global::System.Drawing.Bitmap GetFourthBitmap() {
            object obj = global::App.Config.ImageResources.ResourceManager.GetObject(global::Localization2.ResourceStrings.FourthBitmapName(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        internal static global::System.Drawing.Bitmap GetFifthBitmap() {
            object obj = global::App.Config.ImageResources.ResourceManager.GetObject(global::Localization2.ResourceStrings.FifthBitmapName(), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }
}
