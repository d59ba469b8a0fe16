namespace Localization {
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public partial class ResourceStrings2 {
        
        private static global::System.Resources.ResourceManager resourceManager;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourceStrings2() {
        }

        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceManager, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::Localization2.ResourceStrings.CachedText744(), typeof(ResourceStrings2).Assembly);
                    resourceManager = temp;
                }
                return resourceManager;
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
        
        public static string ResourceText001() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText745(), resourceCulture);
        }
        
        public static string ResourceText0023() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText746(), resourceCulture);
        }
        
        public static string ResourceText003() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText747(), resourceCulture);
        }
        
        public static string ResourceText0043() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText748(), resourceCulture);
        }
        
        public static string ResourceText005() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText749(), resourceCulture);
        }
        
        public static string ResourceText0063() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText750(), resourceCulture);
        }
        
        public static string ResourceText007() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText751(), resourceCulture);
        }
        
        public static string ResourceText0083() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText752(), resourceCulture);
        }
        
        public static string ResourceText0092() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText753(), resourceCulture);
        }
        
        public static string ResourceText0103() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText754(), resourceCulture);
        }
        
        public static string ResourceText0112() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText755(), resourceCulture);
        }
        
        public static string ResourceText0123() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText756(), resourceCulture);
        }
        
        public static string ResourceText0133() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText757(), resourceCulture);
        }
        
        public static string ResourceText0143() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText758(), resourceCulture);
        }
        
        public static string ResourceText0153() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText759(), resourceCulture);
        }
        
        public static string ResourceText0163() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText760(), resourceCulture);
        }
        
        public static string ResourceText0173() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText761(), resourceCulture);
        }
        
        public static string ResourceText0183() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText762(), resourceCulture);
        }
        
        public static string ResourceText0192() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText763(), resourceCulture);
        }
        
        public static string ResourceText0203() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText764(), resourceCulture);
        }
        
        public static string ResourceText0213() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText765(), resourceCulture);
        }
        
        public static string ResourceText0223() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText766(), resourceCulture);
        }
        
        public static string ResourceText0233() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText767(), resourceCulture);
        }
        
        public static string ResourceText0243() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText768(), resourceCulture);
        }
        
        public static string ResourceText0253() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText769(), resourceCulture);
        }
        
        public static string ResourceText0263() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText770(), resourceCulture);
        }
        
        public static string ResourceText0272() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText771(), resourceCulture);
        }
        
        public static string ResourceText0283() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText772(), resourceCulture);
        }
        
        public static string ResourceText0292() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText773(), resourceCulture);
        }
        
        public static string ResourceText0303() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText774(), resourceCulture);
        }
        
        public static string ResourceText0312() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText775(), resourceCulture);
        }
        
        public static string ResourceText0323() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText776(), resourceCulture);
        }
        
        public static string ResourceText0332() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText777(), resourceCulture);
        }
        
        public static string ResourceText0343() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText778(), resourceCulture);
        }
        
        public static string ResourceText0352() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText779(), resourceCulture);
        }
        
        public static string ResourceText0363() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText780(), resourceCulture);
        }
        
        public static string ResourceText037() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText781(), resourceCulture);
        }
        
        public static string ResourceText0383() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText782(), resourceCulture);
        }
        
        public static string ResourceText039() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText783(), resourceCulture);
        }
        
        public static string ResourceText0403() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText784(), resourceCulture);
        }
        
        public static string ResourceText041() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText785(), resourceCulture);
        }
        
        public static string ResourceText0423() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText786(), resourceCulture);
        }
        
        public static string ResourceText043() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText787(), resourceCulture);
        }
        
        public static string ResourceText0443() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText788(), resourceCulture);
        }
        
        public static string ResourceText045() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText789(), resourceCulture);
        }
        
        public static string ResourceText0463() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText790(), resourceCulture);
        }
        
        public static string ResourceText047() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText791(), resourceCulture);
        }
        
        public static string ResourceText0483() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText792(), resourceCulture);
        }
        
        public static string ResourceText049() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText793(), resourceCulture);
        }
        
        public static string ResourceText0503() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText794(), resourceCulture);
        }
        
        public static string ResourceText051() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText795(), resourceCulture);
        }
        
        public static string ResourceText052() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText796(), resourceCulture);
        }
        
        public static string ResourceText053() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText797(), resourceCulture);
        }
        
        public static string ResourceText054() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText798(), resourceCulture);
        }
        
        public static string ResourceText055() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText799(), resourceCulture);
        }
        
        public static string ResourceText056() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText800(), resourceCulture);
        }
        
        public static string ResourceText057() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText801(), resourceCulture);
        }
        
        public static string ResourceText058() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText802(), resourceCulture);
        }
        
        public static string ResourceText059() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText803(), resourceCulture);
        }
        
        public static string ResourceText060() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText804(), resourceCulture);
        }
        
        public static string ResourceText061() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText805(), resourceCulture);
        }
        
        public static string ResourceText062() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText806(), resourceCulture);
        }
        
        public static string ResourceText063() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText807(), resourceCulture);
        }
        
        public static string ResourceText064() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText808(), resourceCulture);
        }
        
        public static string ResourceText065() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText809(), resourceCulture);
        }
        
        public static string ResourceText066() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText810(), resourceCulture);
        }
        
        public static string ResourceText067() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText811(), resourceCulture);
        }
        
        public static string ResourceText068() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText812(), resourceCulture);
        }
        
        public static string ResourceText069() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText813(), resourceCulture);
        }
        
        public static string ResourceText070() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText814(), resourceCulture);
        }
        
        public static string ResourceText071() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText815(), resourceCulture);
        }
        
        public static string ResourceText072() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText816(), resourceCulture);
        }
        
        public static string ResourceText073() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText817(), resourceCulture);
        }
        
        public static string ResourceText074() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText818(), resourceCulture);
        }
        
        public static string ResourceText075() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText819(), resourceCulture);
        }
        
        public static string ResourceText076() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText820(), resourceCulture);
        }
        
        public static string ResourceText077() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText821(), resourceCulture);
        }
        
        public static string ResourceText078() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText822(), resourceCulture);
        }
        
        public static string ResourceText0792() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText823(), resourceCulture);
        }
        
        public static string ResourceText0802() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText824(), resourceCulture);
        }
        
        public static string ResourceText0812() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText825(), resourceCulture);
        }
        
        public static string ResourceText0822() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText826(), resourceCulture);
        }
        
        public static string ResourceText0832() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText827(), resourceCulture);
        }
        
        public static string ResourceText0842() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText828(), resourceCulture);
        }
        
        public static string ResourceText0852() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText829(), resourceCulture);
        }
        
        public static string ResourceText0862() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText830(), resourceCulture);
        }
        
        public static string ResourceText0872() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText831(), resourceCulture);
        }
        
        public static string ResourceText0883() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText832(), resourceCulture);
        }
        
        public static string ResourceText0893() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText833(), resourceCulture);
        }
        
        public static string ResourceText0903() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText834(), resourceCulture);
        }
        
        public static string ResourceText0913() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText835(), resourceCulture);
        }
        
        public static string ResourceText0923() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText836(), resourceCulture);
        }
        
        public static string ResourceText0933() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText837(), resourceCulture);
        }
        
        public static string ResourceText0943() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText838(), resourceCulture);
        }
        
        public static string ResourceText0953() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText839(), resourceCulture);
        }
        
        public static string ResourceText0963() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText840(), resourceCulture);
        }
        
        public static string ResourceText0973() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText841(), resourceCulture);
        }
        
        public static string ResourceText0983() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText842(), resourceCulture);
        }
        
        public static string ResourceText0993() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText843(), resourceCulture);
        }
        
        public static string ResourceText1003() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText844(), resourceCulture);
        }
        
        public static string ResourceText1013() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText845(), resourceCulture);
        }
        
        public static string ResourceText1023() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText846(), resourceCulture);
        }
        
        public static string ResourceText103() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText847(), resourceCulture);
        }
        
        public static string ResourceText104() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText848(), resourceCulture);
        }
        
        public static string ResourceText105() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText849(), resourceCulture);
        }
        
        public static string ResourceText106() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText850(), resourceCulture);
        }
        
        public static string ResourceText107() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText851(), resourceCulture);
        }
        
        public static string ResourceText108() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText852(), resourceCulture);
        }
        
        public static string ResourceText109() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText853(), resourceCulture);
        }
        
        public static string ResourceText110() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText854(), resourceCulture);
        }
        
        public static string ResourceText111() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText855(), resourceCulture);
        }
        
        public static string ResourceText112() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText856(), resourceCulture);
        }
        
        public static string ResourceText113() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText857(), resourceCulture);
        }
        
        public static string ResourceText114() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText858(), resourceCulture);
        }
        
        public static string ResourceText115() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText859(), resourceCulture);
        }
        
        public static string ResourceText116() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText860(), resourceCulture);
        }
        
        public static string ResourceText117() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText861(), resourceCulture);
        }
        
        public static string ResourceText118() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText862(), resourceCulture);
        }
        
        public static string ResourceText119() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText863(), resourceCulture);
        }
        
        public static string ResourceText120() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText864(), resourceCulture);
        }
        
        public static string ResourceText121() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText865(), resourceCulture);
        }
        
        public static string ResourceText122() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText866(), resourceCulture);
        }
        
        public static string ResourceText123() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText867(), resourceCulture);
        }
        
        public static string ResourceText124() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText868(), resourceCulture);
        }
        
        public static string ResourceText125() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText869(), resourceCulture);
        }
        
        public static string ResourceText126() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText870(), resourceCulture);
        }
        
        public static string ResourceText127() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText871(), resourceCulture);
        }
        
        public static string ResourceText128() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText872(), resourceCulture);
        }
        
        public static string ResourceText129() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText873(), resourceCulture);
        }
        
        public static string ResourceText130() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText874(), resourceCulture);
        }
        
        public static string ResourceText131() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText875(), resourceCulture);
        }
        
        public static string ResourceText132() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText876(), resourceCulture);
        }
        
        public static string ResourceText133() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText877(), resourceCulture);
        }
        
        public static string ResourceText134() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText878(), resourceCulture);
        }
        
        public static string ResourceText135() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText879(), resourceCulture);
        }
        
        public static string ResourceText136() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText880(), resourceCulture);
        }
        
        public static string ResourceText137() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText881(), resourceCulture);
        }
        
        public static string ResourceText138() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText882(), resourceCulture);
        }
        
        public static string ResourceText139() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText883(), resourceCulture);
        }
        
        public static string ResourceText140() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText884(), resourceCulture);
        }
        
        public static string ResourceText141() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText885(), resourceCulture);
        }
        
        public static string ResourceText142() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText886(), resourceCulture);
        }
        
        public static string ResourceText143() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText887(), resourceCulture);
        }
        
        public static string ResourceText144() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText888(), resourceCulture);
        }
        
        public static string ResourceText145() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText889(), resourceCulture);
        }
        
        public static string ResourceText146() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText890(), resourceCulture);
        }
        
        public static string ResourceText147() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText891(), resourceCulture);
        }
        
        public static string ResourceText148() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText892(), resourceCulture);
        }
        
        public static string ResourceText149() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText893(), resourceCulture);
        }
        
        public static string ResourceText150() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText894(), resourceCulture);
        }
        
        public static string ResourceText151() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText895(), resourceCulture);
        }
        
        public static string ResourceText152() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText896(), resourceCulture);
        }
        
        public static string ResourceText153() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText897(), resourceCulture);
        }
        
        public static string ResourceText154() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText898(), resourceCulture);
        }
        
        public static string ResourceText155() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText899(), resourceCulture);
        }
        
        public static string ResourceText156() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText900(), resourceCulture);
        }
        
        public static string ResourceText157() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText901(), resourceCulture);
        }
        
        public static string ResourceText158() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText902(), resourceCulture);
        }
        
        public static string ResourceText159() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText903(), resourceCulture);
        }
        
        public static string ResourceText160() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText904(), resourceCulture);
        }
        
        public static string ResourceText161() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText905(), resourceCulture);
        }
        
        public static string ResourceText162() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText906(), resourceCulture);
        }
        
        public static string ResourceText163() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText907(), resourceCulture);
        }
        
        public static string ResourceText164() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText908(), resourceCulture);
        }
        
        public static string ResourceText165() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText909(), resourceCulture);
        }
        
        public static string ResourceText166() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText910(), resourceCulture);
        }
        
        public static string ResourceText167() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText911(), resourceCulture);
        }
        
        public static string ResourceText168() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText912(), resourceCulture);
        }
        
        public static string ResourceText169() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText913(), resourceCulture);
        }
        
        public static string ResourceText170() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText914(), resourceCulture);
        }
        
        public static string ResourceText171() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText915(), resourceCulture);
        }
        
        public static string ResourceText172() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText916(), resourceCulture);
        }
        
        public static string ResourceText173() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText917(), resourceCulture);
        }
        
        public static string ResourceText174() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText918(), resourceCulture);
        }
        
        public static string ResourceText175() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText919(), resourceCulture);
        }
        
        public static string ResourceText176() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText920(), resourceCulture);
        }
        
        public static string ResourceText177() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText921(), resourceCulture);
        }
        
        public static string ResourceText178() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText922(), resourceCulture);
        }
        
        public static string ResourceText179() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText923(), resourceCulture);
        }
        
        public static string ResourceText180() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText924(), resourceCulture);
        }
        
        public static string ResourceText181() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText925(), resourceCulture);
        }
        
        public static string ResourceText182() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText926(), resourceCulture);
        }
        
        public static string ResourceText1832() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText927(), resourceCulture);
        }
        
        public static string ResourceText1842() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText928(), resourceCulture);
        }
        
        public static string ResourceText1852() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText929(), resourceCulture);
        }
        
        public static string ResourceText1862() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText930(), resourceCulture);
        }
        
        public static string ResourceText1872() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText931(), resourceCulture);
        }
        
        public static string ResourceText1882() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText932(), resourceCulture);
        }
        
        public static string ResourceText1892() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText933(), resourceCulture);
        }
        
        public static string ResourceText1902() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText934(), resourceCulture);
        }
        
        public static string ResourceText1912() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText935(), resourceCulture);
        }
        
        public static string ResourceText1923() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText936(), resourceCulture);
        }
        
        public static string ResourceText1933() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText937(), resourceCulture);
        }
        
        public static string ResourceText1943() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText938(), resourceCulture);
        }
        
        public static string ResourceText1953() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText939(), resourceCulture);
        }
        
        public static string ResourceText1963() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText940(), resourceCulture);
        }
        
        public static string ResourceText1973() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText941(), resourceCulture);
        }
        
        public static string ResourceText1983() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText942(), resourceCulture);
        }
        
        public static string ResourceText1993() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText943(), resourceCulture);
        }
        
        public static string ResourceText2003() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText944(), resourceCulture);
        }
        
        public static string ResourceText2013() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText945(), resourceCulture);
        }
        
        public static string ResourceText2023() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText946(), resourceCulture);
        }
        
        public static string ResourceText2033() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText947(), resourceCulture);
        }
        
        public static string ResourceText2043() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText948(), resourceCulture);
        }
        
        public static string ResourceText2053() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText949(), resourceCulture);
        }
        
        public static string ResourceText2063() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText950(), resourceCulture);
        }
        
        public static string ResourceText207() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText951(), resourceCulture);
        }
        
        public static string ResourceText208() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText952(), resourceCulture);
        }
        
        public static string ResourceText209() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText953(), resourceCulture);
        }
        
        public static string ResourceText210() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText954(), resourceCulture);
        }
        
        public static string ResourceText211() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText955(), resourceCulture);
        }
        
        public static string ResourceText212() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText956(), resourceCulture);
        }
        
        public static string ResourceText213() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText957(), resourceCulture);
        }
        
        public static string ResourceText214() {
            return ResourceManager.GetString(global::Localization2.ResourceStrings.CachedText958(), resourceCulture);
        }
    }
}
