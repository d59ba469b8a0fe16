namespace BeamProfileCatalogUi
{
    #region Классы

    /// <summary>
    ///     Представляет набор ресурсов в виде строго типизированного класса.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ProfileResources {
        private static global::System.Resources.ResourceManager ares_Def;
        private static global::System.Globalization.CultureInfo resourceCulture_Def;

        /// <summary>
        ///     Инициализирует новый экземпляр класса.
        /// </summary>
        internal ProfileResources() {
        }

        /// <summary>
        ///     Возвращает кэшированный экземпляр ResourceManager, используемый этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((object.ReferenceEquals(ares_Def, null))) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(Resources2.ResourceKeys.A(), typeof(ProfileResources).Assembly);
                    ares_Def = temp;
                }
                return ares_Def;
            }
        }

        /// <summary>
        ///     Перезаписывает свойство CurrentUICulture текущего потока для всех запросов ресурсов, использующих этот строго типизированный класс ресурсов.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture_Def;
            }
            set {
                resourceCulture_Def = value;
            }
        }

        public static string ResourceText01() {
            return ResourceManager.GetString(Resources2.ResourceKeys.a(), resourceCulture_Def);
        }

        public static string ResourceText02() {
            return ResourceManager.GetString(Resources2.ResourceKeys.B(), resourceCulture_Def);
        }

        public static string ResourceText03() {
            return ResourceManager.GetString(Resources2.ResourceKeys.b(), resourceCulture_Def);
        }

        public static string ResourceText04() {
            return ResourceManager.GetString(Resources2.ResourceKeys.C(), resourceCulture_Def);
        }

        public static string ResourceText05() {
            return ResourceManager.GetString(Resources2.ResourceKeys.c(), resourceCulture_Def);
        }

        public static string Persistence() {
            return ResourceManager.GetString(Resources2.ResourceKeys.D(), resourceCulture_Def);
        }

        public static string ResourceText07() {
            return ResourceManager.GetString(Resources2.ResourceKeys.d(), resourceCulture_Def);
        }

        public static string ResourceText08() {
            return ResourceManager.GetString(Resources2.ResourceKeys.E(), resourceCulture_Def);
        }

        public static string ResourceText09() {
            return ResourceManager.GetString(Resources2.ResourceKeys.e(), resourceCulture_Def);
        }

        public static string ResourceText10() {
            return ResourceManager.GetString(Resources2.ResourceKeys.F(), resourceCulture_Def);
        }

        public static string ResourceText11() {
            return ResourceManager.GetString(Resources2.ResourceKeys.f(), resourceCulture_Def);
        }

        public static string ResourceText12() {
            return ResourceManager.GetString(Resources2.ResourceKeys.G(), resourceCulture_Def);
        }

        public static string ResourceText13() {
            return ResourceManager.GetString(Resources2.ResourceKeys.g(), resourceCulture_Def);
        }

        public static string ResourceText14() {
            return ResourceManager.GetString(Resources2.ResourceKeys.H(), resourceCulture_Def);
        }

        public static string ResourceText15() {
            return ResourceManager.GetString(Resources2.ResourceKeys.h(), resourceCulture_Def);
        }

        public static string ResourceText16() {
            return ResourceManager.GetString(Resources2.ResourceKeys.I(), resourceCulture_Def);
        }

        public static string ResourceText17() {
            return ResourceManager.GetString(Resources2.ResourceKeys.i(), resourceCulture_Def);
        }

        public static string ResourceText18() {
            return ResourceManager.GetString(Resources2.ResourceKeys.J(), resourceCulture_Def);
        }

        /// <summary>
        ///     Поиск локализованного ресурса типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ResourceImage01() {
            object obj = ResourceManager.GetObject(Resources2.ResourceKeys.j(), resourceCulture_Def);
            return ((System.Drawing.Bitmap)(obj));
        }

        public static string ResourceText19() {
            return ResourceManager.GetString(Resources2.ResourceKeys.K(), resourceCulture_Def);
        }

        public static string ResourceText20() {
            return ResourceManager.GetString(Resources2.ResourceKeys.k(), resourceCulture_Def);
        }

        public static string ResourceText21() {
            return ResourceManager.GetString(Resources2.ResourceKeys.L(), resourceCulture_Def);
        }

        public static string ResourceText22() {
            return ResourceManager.GetString(Resources2.ResourceKeys.l(), resourceCulture_Def);
        }

        public static string ResourceText23() {
            return ResourceManager.GetString(Resources2.ResourceKeys.M(), resourceCulture_Def);
        }

        public static string ResourceText24() {
            return ResourceManager.GetString(Resources2.ResourceKeys.m(), resourceCulture_Def);
        }

        public static string ResourceText25() {
            return ResourceManager.GetString(Resources2.ResourceKeys.N(), resourceCulture_Def);
        }

        public static string ResourceText26() {
            return ResourceManager.GetString(Resources2.ResourceKeys.n(), resourceCulture_Def);
        }

        public static string ResourceText27() {
            return ResourceManager.GetString(Resources2.ResourceKeys.O(), resourceCulture_Def);
        }

        public static string ResourceText28() {
            return ResourceManager.GetString(Resources2.ResourceKeys.o(), resourceCulture_Def);
        }

        public static string ResourceText29() {
            return ResourceManager.GetString(Resources2.ResourceKeys.P(), resourceCulture_Def);
        }

        public static string ResourceText30() {
            return ResourceManager.GetString(Resources2.ResourceKeys.p(), resourceCulture_Def);
        }

        /// <summary>
        ///     Поиск локализованного ресурса типа System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap ResourceImage02() {
            object obj = ResourceManager.GetObject(Resources2.ResourceKeys.Q(), resourceCulture_Def);
            return ((System.Drawing.Bitmap)(obj));
        }

        public static string ResourceText31() {
            return ResourceManager.GetString(Resources2.ResourceKeys.q(), resourceCulture_Def);
        }

        public static string ResourceText32() {
            return ResourceManager.GetString(Resources2.ResourceKeys.R(), resourceCulture_Def);
        }

        public static string ResourceText33() {
            return ResourceManager.GetString(Resources2.ResourceKeys.r(), resourceCulture_Def);
        }

        public static string ResourceText34() {
            return ResourceManager.GetString(Resources2.ResourceKeys.S(), resourceCulture_Def);
        }

        public static string ResourceText35() {
            return ResourceManager.GetString(Resources2.ResourceKeys.s(), resourceCulture_Def);
        }

        public static string ResourceText36() {
            return ResourceManager.GetString(Resources2.ResourceKeys.T(), resourceCulture_Def);
        }

        public static string ResourceText37() {
            return ResourceManager.GetString(Resources2.ResourceKeys.t(), resourceCulture_Def);
        }

        public static string ResourceText38() {
            return ResourceManager.GetString(Resources2.ResourceKeys.U(), resourceCulture_Def);
        }

        public static string ResourceText39() {
            return ResourceManager.GetString(Resources2.ResourceKeys.u(), resourceCulture_Def);
        }
    }
    #endregion Классы
}
