namespace Localization {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class CommonStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal CommonStrings() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceLookup {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(Localization2.ResourceStrings.gL(), typeof(CommonStrings).Assembly);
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
        
        public static string CommonText01() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gl(), resourceCulture);
        }
        
        public static string CommonText02() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gM(), resourceCulture);
        }
        
        public static string CommonText03() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gm(), resourceCulture);
        }
    }
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ErrorStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ErrorStrings() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceLookup {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(Localization2.ResourceStrings.gN(), typeof(ErrorStrings).Assembly);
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
        
        public static string ErrorText01() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gn(), resourceCulture);
        }
        
        public static string ErrorText02() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gO(), resourceCulture);
        }
        
        public static string ErrorText03() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.go(), resourceCulture);
        }
        
        public static string ErrorText04() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gP(), resourceCulture);
        }
        
        public static string ErrorText05() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gp(), resourceCulture);
        }
        
        public static string ErrorText06() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gQ(), resourceCulture);
        }
        
        public static string ErrorText07() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gq(), resourceCulture);
        }
        
        public static string ErrorText08() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gR(), resourceCulture);
        }
        
        public static string ErrorText09() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gr(), resourceCulture);
        }
        
        public static string ErrorText10() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gS(), resourceCulture);
        }
        
        public static string ErrorText11() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gs(), resourceCulture);
        }
        
        public static string ErrorText12() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gT(), resourceCulture);
        }
        
        public static string ErrorText13() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gt(), resourceCulture);
        }
        
        public static string ErrorText14() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gU(), resourceCulture);
        }
        
        public static string ErrorText15() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gu(), resourceCulture);
        }
        
        public static string ErrorText16() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gV(), resourceCulture);
        }
        
        public static string ErrorText17() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gv(), resourceCulture);
        }
        
        public static string ErrorText18() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gW(), resourceCulture);
        }
        
        public static string ErrorText19() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gw(), resourceCulture);
        }
        
        public static string ErrorText20() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gX(), resourceCulture);
        }
        
        public static string ErrorText21() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gx(), resourceCulture);
        }
        
        public static string ErrorText22() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gY(), resourceCulture);
        }
        
        public static string ErrorText23() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gy(), resourceCulture);
        }
        
        public static string ErrorText24() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gZ(), resourceCulture);
        }
        
        public static string ErrorText25() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.gz(), resourceCulture);
        }
        
        public static string ErrorText26() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.HA(), resourceCulture);
        }
        
        public static string ErrorText27() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.Ha(), resourceCulture);
        }
        
        public static string ErrorText28() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.HB(), resourceCulture);
        }
        
        public static string ErrorText29() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.Hb(), resourceCulture);
        }
        
        public static string ErrorText30() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.HC(), resourceCulture);
        }
        
        public static string ErrorText31() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.Hc(), resourceCulture);
        }
        
        public static string ErrorText32() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.HD(), resourceCulture);
        }
        
        public static string ErrorText33() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.Hd(), resourceCulture);
        }
        
        public static string ErrorText34() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.HE(), resourceCulture);
        }
        
        public static string ErrorText35() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.He(), resourceCulture);
        }
        
        public static string ErrorText36() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.HF(), resourceCulture);
        }
        
        public static string ErrorText37() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.Hf(), resourceCulture);
        }
        
        public static string ErrorText38() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.HG(), resourceCulture);
        }
        
        public static string ErrorText39() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.Hg(), resourceCulture);
        }
        
        public static string ErrorText40() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.HH(), resourceCulture);
        }
        
        public static string ErrorText41() {
            return ResourceLookup.GetString(Localization2.ResourceStrings.Hh(), resourceCulture);
        }
    }
}
