namespace App.Reports {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    class ResourceStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourceStrings() {
        }
        
        /// <summary>
        ///  Returns cached resource manager
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::App.Reports.Strings.StringTable.GetText218(), typeof(ResourceStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string GetResourceText01() {
            return ResourceManager.GetString(global::App.Reports.Strings.StringTable.GetText219(), resourceCulture);
        }

        internal static string GetResourceText02() {
            return ResourceManager.GetString(global::App.Reports.Strings.StringTable.GetText220(), resourceCulture);
        }

        internal static string GetResourceText03() {
            return ResourceManager.GetString(global::App.Reports.Strings.StringTable.GetText221(), resourceCulture);
        }

        internal static string GetResourceText04() {
            return ResourceManager.GetString(global::App.Reports.Strings.StringTable.GetText222(), resourceCulture);
        }

        internal static string GetResourceText05() {
            return ResourceManager.GetString(global::App.Reports.Strings.StringTable.GetText223(), resourceCulture);
        }

        internal static string GetResourceText06() {
            return ResourceManager.GetString(global::App.Reports.Strings.StringTable.GetText224(), resourceCulture);
        }

        internal static string GetResourceText07() {
            return ResourceManager.GetString(global::App.Reports.Strings.StringTable.GetText225(), resourceCulture);
        }

        internal static string GetResourceText08() {
            return ResourceManager.GetString(global::App.Reports.Strings.StringTable.GetText226(), resourceCulture);
        }

        internal static string GetResourceText09() {
            return ResourceManager.GetString(global::App.Reports.Strings.StringTable.GetText227(), resourceCulture);
        }

        internal static string GetResourceText10() {
            return ResourceManager.GetString(global::App.Reports.Strings.StringTable.GetText228(), resourceCulture);
        }

        internal static string GetResourceText11() {
            return ResourceManager.GetString(global::App.Reports.Strings.StringTable.GetText229(), resourceCulture);
        }

        internal static string GetResourceText12() {
            return ResourceManager.GetString(global::App.Reports.Strings.StringTable.GetText230(), resourceCulture);
        }

        internal static string GetResourceText13() {
            return ResourceManager.GetString(global::App.Reports.Strings.StringTable.GetText231(), resourceCulture);
        }

        internal static string GetResourceText14() {
            return ResourceManager.GetString(global::App.Reports.Strings.StringTable.GetText232(), resourceCulture);
        }
    }
}
