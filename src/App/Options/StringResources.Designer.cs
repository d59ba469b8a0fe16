namespace App.Options {
    using App.Options.Strings;
    
    
    /// <summary>
    ///   Класс ресурсов со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal StringResources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Manager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.GetString15(), typeof(StringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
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
        
        internal static string TextOne {
            get {
                return Manager.GetString(StringTable.GetString16(), resourceCulture);
            }
        }
        
        internal static string TextTwo {
            get {
                return Manager.GetString(StringTable.GetString17(), resourceCulture);
            }
        }
        
        internal static string TextThree {
            get {
                return Manager.GetString(StringTable.GetString18(), resourceCulture);
            }
        }
        
        internal static string TextFour {
            get {
                return Manager.GetString(StringTable.GetString19(), resourceCulture);
            }
        }
        
        internal static string TextFive {
            get {
                return Manager.GetString(StringTable.GetString20(), resourceCulture);
            }
        }
        
        internal static string TextSix {
            get {
                return Manager.GetString(StringTable.GetString21(), resourceCulture);
            }
        }
        
        internal static string TextSeven {
            get {
                return Manager.GetString(StringTable.GetString22(), resourceCulture);
            }
        }
        
        internal static string TextEight {
            get {
                return Manager.GetString(StringTable.GetString23(), resourceCulture);
            }
        }
        
        internal static string TextNine {
            get {
                return Manager.GetString(StringTable.GetString24(), resourceCulture);
            }
        }
        
        internal static string TextTen {
            get {
                return Manager.GetString(StringTable.GetString25(), resourceCulture);
            }
        }
    }
}
