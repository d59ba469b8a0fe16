namespace Localization {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс был автоматически создан при помощи StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ResourceImages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourceImages() { }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::Localization2.ResourceStrings.CachedText470(), typeof(ResourceImages).Assembly);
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
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource001() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText471(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource002() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText472(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource003() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText473(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource004() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText474(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource005() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText475(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource006() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText476(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource007() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText477(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource008() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText478(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource009() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText479(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource010() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText480(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource011() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText481(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource012() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText482(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource013() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText483(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource014() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText484(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource015() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText485(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource016() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText486(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource017() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText487(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource018() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText488(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource019() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText489(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource020() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText490(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource021() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText491(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource022() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText492(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource023() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText493(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource024() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText494(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource025() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText495(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource026() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText496(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource027() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText497(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource028() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText345(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource029() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText498(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource030() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText499(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource031() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText500(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource032() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText501(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource033() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText502(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource034() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText503(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource035() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText504(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource036() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText505(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource037() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText506(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource038() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText507(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource039() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText508(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource040() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText509(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource041() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText510(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource042() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText511(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource043() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText512(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource044() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText513(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource045() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText514(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource046() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText515(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource047() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText516(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource048() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText517(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource049() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText518(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource050() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText519(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource051() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText520(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource052() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText521(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource053() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText522(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource054() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText523(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource055() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText524(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource056() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText525(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource057() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText526(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource058() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText527(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource059() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText528(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource060() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText529(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource061() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText530(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource062() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText531(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource063() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText532(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource064() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText533(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource065() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText534(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource066() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText535(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource067() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText536(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource068() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText537(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource069() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText538(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource070() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText539(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource071() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText540(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource072() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText541(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource073() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText542(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource074() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText543(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource075() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText544(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource076() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText545(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource077() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText546(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource078() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText547(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource079() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText548(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource080() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText549(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource081() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText550(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource082() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText551(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource083() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText552(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource084() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText553(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource085() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText554(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource086() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText555(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource087() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText556(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource088() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText557(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource089() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText558(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource090() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText559(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource091() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText560(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource092() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText561(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource093() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText562(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource094() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText563(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource095() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText564(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource096() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText565(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource097() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText566(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource098() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText567(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource099() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText568(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource100() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText569(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource101() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText570(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource102() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText571(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource103() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText572(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource104() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText573(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource105() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText574(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource106() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText575(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource107() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText576(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource108() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText577(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource109() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText578(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource110() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText579(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource111() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText580(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource112() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText581(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource113() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText582(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource114() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText583(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource115() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText584(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource116() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText585(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource117() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText586(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource118() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText587(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource119() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText588(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource120() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText589(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource121() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText590(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource122() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText591(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource123() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText592(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource124() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText593(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource125() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText594(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource126() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText595(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource127() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText596(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource128() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText597(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource129() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText598(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource130() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText599(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource131() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText600(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource132() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText601(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource133() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText602(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource134() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText603(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource135() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText604(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource136() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText605(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource137() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText606(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource138() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText607(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource139() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText608(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource140() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText609(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource141() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText610(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource142() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText410(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource143() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText611(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource144() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText612(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource145() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText613(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource146() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText614(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource147() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText615(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource148() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText616(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource149() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText617(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource150() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText618(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource151() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText619(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource152() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText620(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource153() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText621(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource154() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText622(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource155() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText623(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource156() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText624(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource157() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText625(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource158() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText626(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource159() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText627(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource160() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText628(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource161() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText629(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource162() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText630(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource163() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText631(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource164() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText632(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource165() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText633(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource166() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText634(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource167() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText635(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource168() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText636(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource169() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText637(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource170() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText638(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource171() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText639(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource172() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText640(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource173() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText641(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource174() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText642(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource175() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText643(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource176() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText644(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource177() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText645(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource178() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText646(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource179() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText647(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource180() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText648(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource181() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText649(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource182() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText650(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource183() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText651(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource184() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText652(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource185() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText653(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource186() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText654(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource187() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText655(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource188() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText656(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource189() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText657(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource190() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText658(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource191() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText659(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource192() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText660(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource193() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText661(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource194() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText662(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource195() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText663(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource196() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText664(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource197() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText665(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource198() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText666(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource199() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText667(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource200() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText668(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource201() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText669(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource202() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText670(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource203() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText671(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource204() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText672(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource205() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText673(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource206() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText674(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource207() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText675(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource208() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText676(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource209() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText677(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource210() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText678(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource211() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText679(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource212() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText680(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource213() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText681(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource214() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText682(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource215() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText683(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource216() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText684(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource217() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText685(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource218() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText686(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource219() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText687(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource220() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText688(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource221() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText689(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource222() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText690(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource223() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText691(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource224() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText692(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource225() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText693(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource226() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText694(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource227() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText695(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource228() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText696(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        /// <summary>
        ///   Ищет ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap BitmapResource229() {
            object obj = ResourceManager.GetObject(global::Localization2.ResourceStrings.CachedText697(), resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
}
