namespace RodConnections {
    /// <summary>
    ///   Класс ресурса со строго типизированными именами и т. д.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class UiStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UiStrings() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager StringResources {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new PlaceholderResourceManager(global::App.Strings.StringTable.GetString391(), typeof(UiStrings).Assembly);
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
        
        internal static string StringResource01 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString392(), resourceCulture);
            }
        }
        
        internal static string StringResource02 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString393(), resourceCulture);
            }
        }
        
        internal static string StringResource03 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString394(), resourceCulture);
            }
        }
        
        internal static string StringResource04 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString395(), resourceCulture);
            }
        }
        
        internal static string StringResource05 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString396(), resourceCulture);
            }
        }
        
        internal static string StringResource06 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString397(), resourceCulture);
            }
        }
        
        internal static string StringResource07 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString398(), resourceCulture);
            }
        }
        
        internal static string StringResource08 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString399(), resourceCulture);
            }
        }
        
        internal static string StringResource09 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString400(), resourceCulture);
            }
        }
        
        internal static string StringResource10 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString401(), resourceCulture);
            }
        }
        
        internal static string StringResource11 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString402(), resourceCulture);
            }
        }
        
        internal static string StringResource12 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString403(), resourceCulture);
            }
        }
        
        internal static string StringResource13 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString404(), resourceCulture);
            }
        }
        
        internal static string StringResource14 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString405(), resourceCulture);
            }
        }
        
        internal static string StringResource15 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString406(), resourceCulture);
            }
        }
        
        internal static string StringResource16 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString407(), resourceCulture);
            }
        }
        
        internal static string StringResource17 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString408(), resourceCulture);
            }
        }
        
        internal static string StringResource18 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString409(), resourceCulture);
            }
        }
        
        internal static string StringResource19 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString410(), resourceCulture);
            }
        }
        
        internal static string StringResource20 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString411(), resourceCulture);
            }
        }
        
        internal static string StringResource21 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString412(), resourceCulture);
            }
        }
        
        internal static string StringResource22 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString413(), resourceCulture);
            }
        }
        
        internal static string StringResource23 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString414(), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap BitmapResource01 {
            get {
                object obj = StringResources.GetObject(global::App.Strings.StringTable.GetString415(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap BitmapResource02 {
            get {
                object obj = StringResources.GetObject(global::App.Strings.StringTable.GetString416(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string StringResource24 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString417(), resourceCulture);
            }
        }
        
        internal static string StringResource25 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString418(), resourceCulture);
            }
        }
        
        internal static string StringResource26 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString419(), resourceCulture);
            }
        }
        
        internal static string StringResource27 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString420(), resourceCulture);
            }
        }
        
        internal static string StringResource28 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString421(), resourceCulture);
            }
        }
        
        internal static string StringResource29 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString422(), resourceCulture);
            }
        }
        
        internal static string StringResource30 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString423(), resourceCulture);
            }
        }
        
        internal static string StringResource31 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString424(), resourceCulture);
            }
        }
        
        internal static string StringResource32 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString425(), resourceCulture);
            }
        }
        
        internal static string StringResource33 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString426(), resourceCulture);
            }
        }
        
        internal static string StringResource34 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString427(), resourceCulture);
            }
        }
        
        internal static string StringResource35 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString428(), resourceCulture);
            }
        }
        
        internal static string StringResource36 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString429(), resourceCulture);
            }
        }
        
        internal static string StringResource37 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString430(), resourceCulture);
            }
        }
        
        internal static string StringResource38 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString431(), resourceCulture);
            }
        }
        
        internal static string StringResource39 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString432(), resourceCulture);
            }
        }
        
        internal static string StringResource40 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString433(), resourceCulture);
            }
        }
        
        internal static string StringResource41 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString434(), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap BitmapResource03 {
            get {
                object obj = StringResources.GetObject(global::App.Strings.StringTable.GetString435(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap BitmapResource04 {
            get {
                object obj = StringResources.GetObject(global::App.Strings.StringTable.GetString436(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string StringResource42 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString437(), resourceCulture);
            }
        }
        
        internal static string StringResource43 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString438(), resourceCulture);
            }
        }
        
        internal static string StringResource44 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString439(), resourceCulture);
            }
        }
        
        internal static string StringResource45 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString440(), resourceCulture);
            }
        }
        
        internal static string StringResource46 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString441(), resourceCulture);
            }
        }
        
        internal static string StringResource47 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString442(), resourceCulture);
            }
        }
        
        internal static string StringResource48 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString443(), resourceCulture);
            }
        }
        
        internal static string StringResource49 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString444(), resourceCulture);
            }
        }
        
        internal static string StringResource50 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString445(), resourceCulture);
            }
        }
        
        internal static string StringResource51 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString446(), resourceCulture);
            }
        }
        
        internal static string StringResource52 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString447(), resourceCulture);
            }
        }
        
        internal static string StringResource53 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString448(), resourceCulture);
            }
        }
        
        internal static string StringResource54 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString449(), resourceCulture);
            }
        }
        
        internal static string StringResource55 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString450(), resourceCulture);
            }
        }
        
        internal static string StringResource56 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString451(), resourceCulture);
            }
        }
        
        internal static string StringResource57 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString452(), resourceCulture);
            }
        }
        
        internal static string StringResource58 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString453(), resourceCulture);
            }
        }
        
        internal static string StringResource59 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString454(), resourceCulture);
            }
        }
        
        internal static string StringResource60 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString455(), resourceCulture);
            }
        }
        
        internal static string StringResource61 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString456(), resourceCulture);
            }
        }
        
        internal static string StringResource62 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString457(), resourceCulture);
            }
        }
        
        internal static string StringResource63 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString458(), resourceCulture);
            }
        }
        
        internal static string StringResource64 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString459(), resourceCulture);
            }
        }
        
        internal static string StringResource65 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString460(), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap BitmapResource05 {
            get {
                object obj = StringResources.GetObject(global::App.Strings.StringTable.GetString461(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap BitmapResource06 {
            get {
                object obj = StringResources.GetObject(global::App.Strings.StringTable.GetString462(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string StringResource66 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString463(), resourceCulture);
            }
        }
        
        internal static string StringResource67 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString464(), resourceCulture);
            }
        }
        
        internal static string StringResource68 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString465(), resourceCulture);
            }
        }
        
        internal static string StringResource69 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString466(), resourceCulture);
            }
        }
        
        internal static string StringResource70 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString467(), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap BitmapResource07 {
            get {
                object obj = StringResources.GetObject(global::App.Strings.StringTable.GetString468(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Возвращает кешированный ресурс (Drawable), аналогичный System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap BitmapResource08 {
            get {
                object obj = StringResources.GetObject(global::App.Strings.StringTable.GetString469(), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string StringResource71 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString470(), resourceCulture);
            }
        }
        
        internal static string StringResource72 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString471(), resourceCulture);
            }
        }
        
        internal static string StringResource73 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString472(), resourceCulture);
            }
        }
        
        internal static string StringResource74 {
            get {
                return StringResources.GetString(global::App.Strings.StringTable.GetString473(), resourceCulture);
            }
        }
    }
}
