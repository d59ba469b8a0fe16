namespace Localization {
    /// <summary>
    ///    Строго типизированный класс ресурса для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Для добавления или удаления члена измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой VS-проект.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class GroupParameterStrings {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GroupParameterStrings() {
        }

        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(Localization2.ResourceStrings.xD(), typeof(GroupParameterStrings).Assembly);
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

        public static string GRPERR_DISRPT01() => ResourceManager.GetString(Localization2.ResourceStrings.xd(), resourceCulture);
        public static string GRPPARAM_CAP_TEST() => ResourceManager.GetString(Localization2.ResourceStrings.xE(), resourceCulture);
        public static string GRPPARAM_ERR_BINDINGPOINTS() => ResourceManager.GetString(Localization2.ResourceStrings.xe(), resourceCulture);
        public static string GRPPARAM_ERR_NO_BEAMS() => ResourceManager.GetString(Localization2.ResourceStrings.xF(), resourceCulture);
        public static string GRPPARAM_ERR_NO_MATERIAL() => ResourceManager.GetString(Localization2.ResourceStrings.xf(), resourceCulture);
        public static string GRPPARAM_ERR_NO_PROFILE2D() => ResourceManager.GetString(Localization2.ResourceStrings.xG(), resourceCulture);
        public static string GRPPARAM_ERR_NO_PROFILE_ID() => ResourceManager.GetString(Localization2.ResourceStrings.xg(), resourceCulture);
    }
}
