namespace Localization {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически с помощью такого средства, как StronglyTypedResourceBuilder
    // класс с помощью таких средств, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и перезапустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public partial class IconResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal IconResources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(Localization2.ResourceStrings.CachedText296(), typeof(IconResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   поисков ресурсов с помощью этого класса ресурса со строгой типизацией.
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
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon001() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText297(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon002() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText298(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon003() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText299(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon004() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText300(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon005() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText301(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon006() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText302(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon007() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText303(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon008() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText304(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon009() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText305(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon010() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText306(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon011() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText307(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon012() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText308(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon013() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText309(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon014() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText310(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon015() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText311(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon016() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText312(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon017() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText313(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon018() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText314(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon019() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText315(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon020() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText316(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon021() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText317(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon022() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText318(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon023() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText319(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon024() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText320(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon025() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText321(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon026() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText322(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon027() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText323(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon028() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText324(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon029() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText325(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon030() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText326(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon031() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText327(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon032() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText328(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon033() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText329(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon034() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText330(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon035() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText331(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon036() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText332(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon037() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText333(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon038() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText334(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon039() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText335(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon040() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText336(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon041() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText337(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon042() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText338(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon043() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText339(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon044() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText340(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon045() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText341(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon046() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText342(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon047() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText343(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon048() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText344(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon049() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText345(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon050() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText346(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon051() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText347(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon052() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText348(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon053() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText349(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon054() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText350(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon055() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText351(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon056() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText352(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon057() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText353(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon058() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText354(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon059() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText355(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon060() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText356(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon061() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText357(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon062() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText358(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon063() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText359(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon064() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText360(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon065() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText361(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon066() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText362(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon067() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText363(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon068() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText364(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon069() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText365(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon070() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText366(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon071() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText367(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon072() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText368(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon073() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText369(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon074() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText370(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon075() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText371(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon076() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText372(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon077() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText373(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon078() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText374(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon079() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText375(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon080() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText376(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon081() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText377(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon082() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText378(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon083() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText379(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon084() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText380(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon085() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText381(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon086() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText382(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon087() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText383(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon088() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText384(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon089() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText385(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon090() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText386(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon091() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText387(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon092() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText388(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon093() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText389(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon094() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText390(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon095() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText391(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon096() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText392(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon097() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText393(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon098() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText394(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon099() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText395(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon100() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText396(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon101() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText397(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon102() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText398(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon103() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText399(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon104() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText400(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon105() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText401(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon106() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText402(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon107() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText403(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon108() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText404(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon109() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText405(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon110() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText406(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon111() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText407(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon112() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText408(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon113() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText409(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon114() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText410(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon115() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText411(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon116() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText412(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon117() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText413(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon118() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText414(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon119() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText415(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon120() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText416(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon121() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText417(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon122() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText418(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon123() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText419(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon124() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText420(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon125() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText421(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon126() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText422(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon127() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText423(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon128() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText424(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon129() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText425(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon130() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText426(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon131() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText427(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon132() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText428(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon133() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText429(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon134() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText430(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon135() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText431(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon136() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText432(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon137() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText433(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon138() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText434(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon139() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText435(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon140() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText436(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon141() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText437(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon142() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText438(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon143() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText439(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon144() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText440(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon145() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText441(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon146() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText442(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon147() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText443(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon148() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText444(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon149() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText445(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon150() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText446(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon151() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText447(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon152() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText448(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon153() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText449(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon154() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText450(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon155() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText451(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon156() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText452(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon157() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText453(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon158() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText454(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon159() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText455(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon160() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText456(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon161() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText457(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon162() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText458(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon163() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText459(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon164() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText460(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon165() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText461(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon166() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText462(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon167() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText463(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon168() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText464(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon169() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText465(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon170() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText466(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon171() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText467(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon172() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText468(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
        
        [global::System.Runtime.CompilerServices.SpecialName()]
        /// <summary>
        ///   Ищет локализованный CRT-значок, подобный (Значок).
        /// </summary>
        public static System.Drawing.Icon Icon173() {
            object obj = ResourceManager.GetObject(Localization2.ResourceStrings.CachedText469(), resourceCulture);
            return ((System.Drawing.Icon)(obj));
        }
    }
}
