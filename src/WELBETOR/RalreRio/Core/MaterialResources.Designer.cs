namespace WELBETOR.RalreRio.Core {
    /// <summary>
    ///   Класс ресурса со строгим типом для поиска локализованных строк и т.д.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class MaterialResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal MaterialResources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WELBETOR.RalreRio.Materials.Properties.Resources", typeof(MaterialResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгим типом.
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
        
        public static string GetTextOne() {
            return ResourceManager.GetString("Box_Add", resourceCulture);
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap GetImageOne() {
            object obj = ResourceManager.GetObject("Box_Add032", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        public static System.Drawing.Bitmap GetImageTwo() {
            object obj = ResourceManager.GetObject("Box_Change032", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap GetImageThree() {
            object obj = ResourceManager.GetObject("Box_Delete032", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }

        public static string GetTextTwo() {
            return ResourceManager.GetString("Box_Update", resourceCulture);
        }
        
        public static string GetTextThree() {
            return ResourceManager.GetString("Box_Update2", resourceCulture);
        }
        
        public static string GetTextFour() {
            return ResourceManager.GetString("Box_Update3", resourceCulture);
        }

        public static string GetTextFive() {
            return ResourceManager.GetString("Box_Update4", resourceCulture);
        }
        
    }
}
