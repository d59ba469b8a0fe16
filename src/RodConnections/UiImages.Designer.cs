namespace RodConnections {
    /// <summary>
    ///   Класс ресурса со строго типизированными именами и т. д.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class UiImages {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UiImages() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ImageResources {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new PlaceholderResourceManager(global::App.Strings.StringTable.GetString474(), typeof(UiImages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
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
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ImageResource01 {
            get {
                object obj = ImageResources.GetObject(global::App.Strings.StringTable.GetString475(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ImageResource02 {
            get {
                object obj = ImageResources.GetObject(global::App.Strings.StringTable.GetString476(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ImageResource03 {
            get {
                object obj = ImageResources.GetObject(global::App.Strings.StringTable.GetString477(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ImageResource04 {
            get {
                object obj = ImageResources.GetObject(global::App.Strings.StringTable.GetString478(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ImageResource05 {
            get {
                object obj = ImageResources.GetObject(global::App.Strings.StringTable.GetString479(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ImageResource06 {
            get {
                object obj = ImageResources.GetObject(global::App.Strings.StringTable.GetString480(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ImageResource07 {
            get {
                object obj = ImageResources.GetObject(global::App.Strings.StringTable.GetString481(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ImageResource08 {
            get {
                object obj = ImageResources.GetObject(global::App.Strings.StringTable.GetString482(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ImageResource09 {
            get {
                object obj = ImageResources.GetObject(global::App.Strings.StringTable.GetString483(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ImageResource10 {
            get {
                object obj = ImageResources.GetObject(global::App.Strings.StringTable.GetString484(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ImageResource11 {
            get {
                object obj = ImageResources.GetObject(global::App.Strings.StringTable.GetString485(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ImageResource12 {
            get {
                object obj = ImageResources.GetObject(global::App.Strings.StringTable.GetString486(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ImageResource13 {
            get {
                object obj = ImageResources.GetObject(global::App.Strings.StringTable.GetString487(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ImageResource14 {
            get {
                object obj = ImageResources.GetObject(global::App.Strings.StringTable.GetString488(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ImageResource15 {
            get {
                object obj = ImageResources.GetObject(global::App.Strings.StringTable.GetString435(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ImageResource16 {
            get {
                object obj = ImageResources.GetObject(global::App.Strings.StringTable.GetString436(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ImageResource17 {
            get {
                object obj = ImageResources.GetObject(global::App.Strings.StringTable.GetString461(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ImageResource18 {
            get {
                object obj = ImageResources.GetObject(global::App.Strings.StringTable.GetString462(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ImageResource19 {
            get {
                object obj = ImageResources.GetObject(global::App.Strings.StringTable.GetString468(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ImageResource20 {
            get {
                object obj = ImageResources.GetObject(global::App.Strings.StringTable.GetString469(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
