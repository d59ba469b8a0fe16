namespace App.Config {
    using System.Diagnostics;
    using System.Resources;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ImageResources {
        /// <summary>
        /// Created on first use of ResourceManager and reused after that; the check is not locked,
        /// so two threads may each build one and the last write wins.
        /// </summary>
        private static global::System.Resources.ResourceManager rg;
        private static global::System.Globalization.CultureInfo rH;
        internal ImageResources() {}
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((rg == null)) {
                    // The base name comes from ResourceStrings rather than a literal, so the
                    // embedded resource it names must exist in this assembly or every lookup
                    // fails.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::Localization2.ResourceStrings.ResourceBaseName(), typeof(ImageResources).Assembly);
                    rg = temp;
                }
                return rg;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return rH;
            }
            set {
                rH = value;
            }
        }
        internal static global::System.Drawing.Icon GetIcon() {
            // The lookup gives null when the name is missing, so this can return null. An object
            // of another type makes the cast throw InvalidCastException.
            object obj = global::App.Config.ImageResources.ResourceManager.GetObject(global::Localization2.ResourceStrings.IconName(), rH);
            return ((global::System.Drawing.Icon)(obj));
        }
        internal static global::System.Drawing.Bitmap GetBitmap() {
            // Same rule as the icon getters: a missing name gives null and a wrong type throws on
            // the cast.
            object obj = global::App.Config.ImageResources.ResourceManager.GetObject(global::Localization2.ResourceStrings.BitmapName(), rH);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        internal static global::System.Drawing.Icon GetAltIcon() {
            object obj = global::App.Config.ImageResources.ResourceManager.GetObject(global::Localization2.ResourceStrings.AltIconName(), rH);
            return ((global::System.Drawing.Icon)(obj));
        }
        internal static global::System.Drawing.Bitmap GetAltBitmap() {
            object obj = global::App.Config.ImageResources.ResourceManager.GetObject(global::Localization2.ResourceStrings.AltBitmapName(), rH);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        internal static global::System.Drawing.Icon GetThirdIcon() {
            object obj = global::App.Config.ImageResources.ResourceManager.GetObject(global::Localization2.ResourceStrings.ThirdIconName(), rH);
            return ((global::System.Drawing.Icon)(obj));
        }
        internal static global::System.Drawing.Bitmap GetThirdBitmap() {
            object obj = global::App.Config.ImageResources.ResourceManager.GetObject(global::Localization2.ResourceStrings.ThirdBitmapName(), rH);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        internal static global::System.Drawing.Bitmap GetFourthBitmap() {
            object obj = global::App.Config.ImageResources.ResourceManager.GetObject(global::Localization2.ResourceStrings.FourthBitmapName(), rH);
            return ((global::System.Drawing.Bitmap)(obj));
        }
        internal static global::System.Drawing.Bitmap GetFifthBitmap() {
            object obj = global::App.Config.ImageResources.ResourceManager.GetObject(global::Localization2.ResourceStrings.FifthBitmapName(), rH);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }
}
