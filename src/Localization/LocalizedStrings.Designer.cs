namespace Localization {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class LocalizedStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LocalizedStrings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(Localization2.ResourceStrings.CachedText045(), typeof(LocalizedStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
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

        public static string LocalizedText01() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText046())), resourceCulture);
        }
        
        public static string LocalizedText02() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText047())), resourceCulture);
        }
        
        public static string LocalizedText03() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText048())), resourceCulture);
        }
        
        public static string LocalizedText04() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText049())), resourceCulture);
        }
        
        public static string LocalizedText05() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText050())), resourceCulture);
        }
        
        public static string LocalizedText06() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText051())), resourceCulture);
        }
        
        public static string LocalizedText07() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText052())), resourceCulture);
        }
        
        public static string LocalizedText08() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText053())), resourceCulture);
        }
        
        public static string LocalizedText09() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText054())), resourceCulture);
        }
        
        public static string LocalizedText10() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText055())), resourceCulture);
        }
        
        public static string LocalizedText11() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText056())), resourceCulture);
        }
        
        public static string LocalizedText12() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText057())), resourceCulture);
        }
        
        public static string LocalizedText13() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText058())), resourceCulture);
        }
        
        public static string LocalizedText14() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText059())), resourceCulture);
        }
        
        public static string LocalizedText15() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText060())), resourceCulture);
        }
        
        public static string LocalizedText16() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText061())), resourceCulture);
        }
        
        public static string LocalizedText17() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText062())), resourceCulture);
        }
        
        public static string LocalizedText18() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText063())), resourceCulture);
        }
        
        public static string LocalizedText19() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText064())), resourceCulture);
        }
        
        public static string LocalizedText20() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText065())), resourceCulture);
        }
        
        public static string LocalizedText21() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText066())), resourceCulture);
        }
        
        public static string LocalizedText22() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText067())), resourceCulture);
        }
        
        public static string LocalizedText23() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText068())), resourceCulture);
        }
        
        public static string LocalizedText24() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText069())), resourceCulture);
        }
        
        public static string LocalizedText25() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText070())), resourceCulture);
        }
        
        public static string LocalizedText26() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText071())), resourceCulture);
        }
        
        public static string LocalizedText27() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText072())), resourceCulture);
        }
        
        public static string LocalizedText28() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText073())), resourceCulture);
        }
        
        public static string LocalizedText29() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText074())), resourceCulture);
        }
        
        public static string LocalizedText30() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText075())), resourceCulture);
        }
        
        public static string LocalizedText31() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText076())), resourceCulture);
        }
        
        public static string LocalizedText32() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText077())), resourceCulture);
        }
        
        public static string LocalizedText33() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText078())), resourceCulture);
        }
        
        public static string LocalizedText34() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText079())), resourceCulture);
        }
        
        public static string LocalizedText35() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText080())), resourceCulture);
        }
        
        public static string LocalizedText36() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText081())), resourceCulture);
        }
        
        public static string LocalizedText37() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText082())), resourceCulture);
        }
        
        public static string LocalizedText38() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText083())), resourceCulture);
        }
        
        public static string LocalizedText39() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText084())), resourceCulture);
        }
        
        public static string LocalizedText40() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText085())), resourceCulture);
        }
        
        public static string LocalizedText41() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText086())), resourceCulture);
        }
        
        public static string LocalizedText42() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText087())), resourceCulture);
        }
        
        public static string LocalizedText43() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText088())), resourceCulture);
        }
        
        public static string LocalizedText44() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText089())), resourceCulture);
        }
        
        public static string LocalizedText45() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText090())), resourceCulture);
        }
        
        public static string LocalizedText46() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText091())), resourceCulture);
        }
        
        public static string LocalizedText47() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText092())), resourceCulture);
        }
        
        public static string LocalizedText48() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText093())), resourceCulture);
        }
        
        public static string LocalizedText49() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText094())), resourceCulture);
        }
        
        public static string LocalizedText50() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText095())), resourceCulture);
        }
        
        public static string LocalizedText51() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText096())), resourceCulture);
        }
        
        public static string LocalizedText52() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText097())), resourceCulture);
        }
        
        public static string LocalizedText53() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText098())), resourceCulture);
        }
        
        public static string LocalizedText54() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText099())), resourceCulture);
        }
        
        public static string LocalizedText55() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText100())), resourceCulture);
        }
        
        public static string LocalizedText56() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText101())), resourceCulture);
        }
        
        public static string LocalizedText57() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText102())), resourceCulture);
        }
        
        public static string LocalizedText58() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText103())), resourceCulture);
        }
        
        public static string LocalizedText59() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText104())), resourceCulture);
        }
        
        public static string LocalizedText60() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText105())), resourceCulture);
        }
        
        public static string LocalizedText61() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText106())), resourceCulture);
        }
        
        public static string LocalizedText62() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText107())), resourceCulture);
        }
        
        public static string LocalizedText63() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText108())), resourceCulture);
        }
        
        public static string LocalizedText64() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText109())), resourceCulture);
        }
        
        public static string LocalizedText65() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText110())), resourceCulture);
        }
        
        public static string LocalizedText66() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText111())), resourceCulture);
        }
        
        public static string LocalizedText67() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText112())), resourceCulture);
        }
        
        public static string LocalizedText68() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText113())), resourceCulture);
        }
        
        public static string LocalizedText69() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText114())), resourceCulture);
        }
        
        public static string LocalizedText70() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText115())), resourceCulture);
        }
        
        public static string LocalizedText71() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText116())), resourceCulture);
        }
        
        public static string LocalizedText72() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText117())), resourceCulture);
        }
        
        public static string LocalizedText73() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText118())), resourceCulture);
        }
        
        public static string LocalizedText74() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText119())), resourceCulture);
        }
        
        public static string LocalizedText75() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText120())), resourceCulture);
        }
        
        public static string LocalizedText76() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText121())), resourceCulture);
        }
        
        public static string LocalizedText77() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText122())), resourceCulture);
        }
        
        public static string LocalizedText78() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText123())), resourceCulture);
        }
        
        public static string LocalizedText79() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText124())), resourceCulture);
        }
        
        public static string LocalizedText80() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText125())), resourceCulture);
        }
        
        public static string LocalizedText81() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText126())), resourceCulture);
        }
        
        public static string LocalizedText82() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText127())), resourceCulture);
        }
        
        public static string LocalizedText83() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText128())), resourceCulture);
        }
        
        public static string LocalizedText84() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText129())), resourceCulture);
        }
        
        public static string LocalizedText85() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText130())), resourceCulture);
        }
        
        public static string LocalizedText86() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText131())), resourceCulture);
        }
        
        public static string LocalizedText87() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText132())), resourceCulture);
        }
        
        public static string LocalizedText88() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText133())), resourceCulture);
        }
        
        public static string LocalizedText89() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText134())), resourceCulture);
        }
        
        public static string LocalizedText90() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText135())), resourceCulture);
        }
        
        public static string LocalizedText91() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText136())), resourceCulture);
        }
        
        public static string LocalizedText92() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText137())), resourceCulture);
        }
        
        public static string LocalizedText93() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText138())), resourceCulture);
        }
        
        public static string LocalizedText94() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText139())), resourceCulture);
        }
        
        public static string LocalizedText95() {
            return ResourceManager.GetString(((string)(Localization2.ResourceStrings.CachedText140())), resourceCulture);
        }
    }
}
