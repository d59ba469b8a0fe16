/*
 * Every method below has the same shape. It takes no arguments and asks
 * ResourceStrings2.ResourceManager for one string. The key comes from a method on
 * Localization2.ResourceStrings, and the culture is the shared static resourceCulture member. The
 * global:: prefix makes each name resolve from the root namespace, so a nested namespace or type
 * later named Localization or Localization2 cannot change which class these calls reach. The keys
 * come from Localization2.ResourceStrings, which is a different type in a different namespace from
 * this Localization.ResourceStrings2 class.
 */
namespace Localization {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class ResourceStrings2 {
        
        /// <summary>
        /// Returns the string stored under ResourceKey001(). The SpecialName attribute marks the
        /// method as special-named in its metadata, and the lookup does not depend on it. The
        /// digits in a method's name are not always the key number. Here 0012 pairs with key 001,
        /// because most names in this class carry an extra trailing 2. Find the key by reading the
        /// call, not the name.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0012() {
            // C# evaluates the receiver first and then the arguments left to right. So
            // ResourceManager is read first, then ResourceKey001() is called, then resourceCulture
            // is read. If any of these throws, GetString never runs and the exception reaches the
            // caller. The key method runs again on every call, because nothing here stores the key
            // or the result. Whatever GetString returns is handed back unchanged.
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey001(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 002 under resourceCulture; the name 0022 is 002 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0022() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey002(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 003 under resourceCulture; the name 0032 is 003 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0032() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey003(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 004 under resourceCulture; the name 0042 is 004 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0042() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey004(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 005 under resourceCulture; the name 0052 is 005 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0052() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey005(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 006 under resourceCulture; the name 0062 is 006 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0062() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey006(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 007 under resourceCulture; the name 0072 is 007 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0072() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey007(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 008 under resourceCulture; the name 0082 is 008 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0082() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey008(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 009 under resourceCulture; the name 0092 is 009 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0092() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey009(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 010 under resourceCulture; the name 0102 is 010 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0102() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey010(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 011 under resourceCulture; the name 0112 is 011 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0112() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey011(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 012 under resourceCulture; the name 0122 is 012 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0122() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey012(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 013 under resourceCulture; the name 0132 is 013 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0132() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey013(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 014 under resourceCulture; the name 0142 is 014 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0142() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey014(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 015 under resourceCulture; the name 0152 is 015 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0152() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey015(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 016 under resourceCulture; the name 0162 is 016 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0162() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey016(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 017 under resourceCulture; the name 0172 is 017 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0172() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey017(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 018 under resourceCulture; the name 0182 is 018 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0182() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey018(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 019 under resourceCulture; the name 0192 is 019 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0192() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey019(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 020 under resourceCulture; the name 0202 is 020 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0202() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey020(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 021 under resourceCulture; the name 0212 is 021 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0212() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey021(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 022 under resourceCulture; the name 0222 is 022 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0222() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey022(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 023 under resourceCulture; the name 0232 is 023 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0232() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey023(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 024 under resourceCulture; the name 0242 is 024 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0242() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey024(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 025 under resourceCulture; the name 0252 is 025 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0252() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey025(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 026 under resourceCulture; the name 0262 is 026 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0262() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey026(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 027 under resourceCulture; the name 0272 is 027 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0272() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey027(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 028 under resourceCulture; the name 0282 is 028 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0282() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey028(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 029 under resourceCulture; the name 0292 is 029 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0292() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey029(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 030 under resourceCulture; the name 0302 is 030 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0302() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey030(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 031 under resourceCulture; the name 0312 is 031 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0312() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey031(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 032 under resourceCulture; the name 0322 is 032 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0322() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey032(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 033 under resourceCulture; the name 0332 is 033 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0332() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey033(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 034 under resourceCulture; the name 0342 is 034 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0342() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey034(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 035 under resourceCulture; the name 0352 is 035 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0352() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey035(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 036 under resourceCulture; the name 0362 is 036 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0362() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey036(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 037 under resourceCulture; the name 0372 is 037 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0372() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey037(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 038 under resourceCulture; the name 0382 is 038 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0382() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey038(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 039 under resourceCulture; the name 0392 is 039 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0392() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey039(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 040 under resourceCulture; the name 0402 is 040 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0402() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey040(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 041 under resourceCulture; the name 0412 is 041 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0412() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey041(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 042 under resourceCulture; the name 0422 is 042 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0422() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey042(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 043 under resourceCulture; the name 0432 is 043 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0432() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey043(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 044 under resourceCulture; the name 0442 is 044 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0442() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey044(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 045 under resourceCulture; the name 0452 is 045 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0452() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey045(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 046 under resourceCulture; the name 0462 is 046 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0462() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey046(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 047 under resourceCulture; the name 0472 is 047 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0472() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey047(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 048 under resourceCulture; the name 0482 is 048 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0482() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey048(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 049 under resourceCulture; the name 0492 is 049 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0492() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey049(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 050 under resourceCulture; the name 0502 is 050 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0502() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey050(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 051 under resourceCulture; the name 0512 is 051 with a 2 appended, and it is
        /// the last such name before the run without one.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0512() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey051(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 052 under resourceCulture. From here through LocalizedString069 the names
        /// drop the trailing 2, so 052 in the name is the key number itself. A search for
        /// LocalizedString0522 finds nothing.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString052() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey052(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 053 under resourceCulture; the name 053 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString053() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey053(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 054 under resourceCulture; the name 054 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString054() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey054(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 055 under resourceCulture; the name 055 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString055() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey055(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 056 under resourceCulture; the name 056 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString056() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey056(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 057 under resourceCulture; the name 057 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString057() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey057(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 058 under resourceCulture; the name 058 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString058() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey058(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 059 under resourceCulture; the name 059 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString059() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey059(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 060 under resourceCulture; the name 060 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString060() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey060(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 061 under resourceCulture; the name 061 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString061() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey061(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 062 under resourceCulture; the name 062 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString062() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey062(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 063 under resourceCulture; the name 063 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString063() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey063(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 064 under resourceCulture; the name 064 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString064() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey064(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 065 under resourceCulture; the name 065 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString065() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey065(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 066 under resourceCulture; the name 066 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString066() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey066(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 067 under resourceCulture; the name 067 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString067() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey067(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 068 under resourceCulture; the name 068 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString068() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey068(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 069 under resourceCulture; the name 069 is the key number unchanged, and it
        /// closes this run of names without the extra digit.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString069() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey069(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 070 under resourceCulture. The trailing 2 returns here, so the name 0702
        /// means key 070, and the pattern holds through key 155.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0702() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey070(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 071 under resourceCulture; the name 0712 is 071 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0712() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey071(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 072 under resourceCulture; the name 0722 is 072 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0722() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey072(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 073 under resourceCulture; the name 0732 is 073 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0732() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey073(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 074 under resourceCulture; the name 0742 is 074 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0742() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey074(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 075 under resourceCulture; the name 0752 is 075 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0752() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey075(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 076 under resourceCulture; the name 0762 is 076 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0762() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey076(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 077 under resourceCulture; the name 0772 is 077 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0772() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey077(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 078 under resourceCulture; the name 0782 is 078 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0782() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey078(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 079 under resourceCulture; the name 0792 is 079 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0792() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey079(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 080 under resourceCulture; the name 0802 is 080 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0802() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey080(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 081 under resourceCulture; the name 0812 is 081 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0812() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey081(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 082 under resourceCulture; the name 0822 is 082 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0822() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey082(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 083 under resourceCulture; the name 0832 is 083 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0832() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey083(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 084 under resourceCulture; the name 0842 is 084 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0842() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey084(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 085 under resourceCulture; the name 0852 is 085 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0852() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey085(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 086 under resourceCulture; the name 0862 is 086 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0862() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey086(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 087 under resourceCulture; the name 0872 is 087 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0872() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey087(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 088 under resourceCulture; the name 0882 is 088 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0882() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey088(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 089 under resourceCulture; the name 0892 is 089 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0892() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey089(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 090 under resourceCulture; the name 0902 is 090 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0902() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey090(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 091 under resourceCulture; the name 0912 is 091 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0912() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey091(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 092 under resourceCulture; the name 0922 is 092 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0922() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey092(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 093 under resourceCulture; the name 0932 is 093 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0932() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey093(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 094 under resourceCulture; the name 0942 is 094 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0942() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey094(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 095 under resourceCulture; the name 0952 is 095 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0952() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey095(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 096 under resourceCulture; the name 0962 is 096 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0962() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey096(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 097 under resourceCulture; the name 0972 is 097 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0972() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey097(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 098 under resourceCulture; the name 0982 is 098 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0982() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey098(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 099 under resourceCulture; the name 0992 is 099 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString0992() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey099(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 100 under resourceCulture; the name 1002 is 100 with a 2 appended, so four
        /// name digits still stand for a three-digit key.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1002() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey100(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 101 under resourceCulture; the name 1012 is 101 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1012() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey101(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 102 under resourceCulture; the name 1022 is 102 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1022() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey102(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 103 under resourceCulture; the name 1032 is 103 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1032() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey103(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 104 under resourceCulture; the name 1042 is 104 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1042() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey104(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 105 under resourceCulture; the name 1052 is 105 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1052() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey105(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 106 under resourceCulture; the name 1062 is 106 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1062() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey106(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 107 under resourceCulture; the name 1072 is 107 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1072() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey107(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 108 under resourceCulture; the name 1082 is 108 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1082() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey108(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 109 under resourceCulture; the name 1092 is 109 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1092() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey109(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 110 under resourceCulture; the name 1102 is 110 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1102() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey110(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 111 under resourceCulture; the name 1112 is 111 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1112() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey111(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 112 under resourceCulture; the name 1122 is 112 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1122() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey112(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 113 under resourceCulture; the name 1132 is 113 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1132() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey113(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 114 under resourceCulture; the name 1142 is 114 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1142() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey114(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 115 under resourceCulture; the name 1152 is 115 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1152() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey115(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 116 under resourceCulture; the name 1162 is 116 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1162() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey116(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 117 under resourceCulture; the name 1172 is 117 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1172() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey117(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 118 under resourceCulture; the name 1182 is 118 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1182() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey118(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 119 under resourceCulture; the name 1192 is 119 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1192() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey119(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 120 under resourceCulture; the name 1202 is 120 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1202() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey120(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 121 under resourceCulture; the name 1212 is 121 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1212() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey121(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 122 under resourceCulture; the name 1222 is 122 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1222() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey122(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 123 under resourceCulture; the name 1232 is 123 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1232() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey123(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 124 under resourceCulture; the name 1242 is 124 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1242() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey124(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 125 under resourceCulture; the name 1252 is 125 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1252() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey125(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 126 under resourceCulture; the name 1262 is 126 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1262() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey126(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 127 under resourceCulture; the name 1272 is 127 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1272() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey127(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 128 under resourceCulture; the name 1282 is 128 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1282() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey128(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 129 under resourceCulture; the name 1292 is 129 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1292() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey129(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 130 under resourceCulture; the name 1302 is 130 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1302() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey130(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 131 under resourceCulture; the name 1312 is 131 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1312() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey131(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 132 under resourceCulture; the name 1322 is 132 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1322() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey132(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 133 under resourceCulture; the name 1332 is 133 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1332() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey133(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 134 under resourceCulture; the name 1342 is 134 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1342() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey134(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 135 under resourceCulture; the name 1352 is 135 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1352() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey135(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 136 under resourceCulture; the name 1362 is 136 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1362() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey136(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 137 under resourceCulture; the name 1372 is 137 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1372() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey137(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 138 under resourceCulture; the name 1382 is 138 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1382() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey138(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 139 under resourceCulture; the name 1392 is 139 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1392() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey139(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 140 under resourceCulture; the name 1402 is 140 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1402() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey140(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 141 under resourceCulture; the name 1412 is 141 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1412() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey141(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 142 under resourceCulture; the name 1422 is 142 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1422() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey142(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 143 under resourceCulture; the name 1432 is 143 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1432() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey143(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 144 under resourceCulture; the name 1442 is 144 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1442() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey144(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 145 under resourceCulture; the name 1452 is 145 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1452() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey145(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 146 under resourceCulture; the name 1462 is 146 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1462() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey146(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 147 under resourceCulture; the name 1472 is 147 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1472() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey147(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 148 under resourceCulture; the name 1482 is 148 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1482() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey148(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 149 under resourceCulture; the name 1492 is 149 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1492() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey149(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 150 under resourceCulture; the name 1502 is 150 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1502() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey150(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 151 under resourceCulture; the name 1512 is 151 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1512() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey151(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 152 under resourceCulture; the name 1522 is 152 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1522() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey152(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 153 under resourceCulture; the name 1532 is 153 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1532() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey153(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 154 under resourceCulture; the name 1542 is 154 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1542() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey154(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 155 under resourceCulture; the name 1552 is 155 with a 2 appended, and it is
        /// the last before the second run without one.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1552() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey155(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 156 under resourceCulture. From here through LocalizedString173 the names
        /// again drop the trailing 2, so the name 156 is the key number itself.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString156() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey156(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 157 under resourceCulture; the name 157 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString157() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey157(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 158 under resourceCulture; the name 158 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString158() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey158(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 159 under resourceCulture; the name 159 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString159() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey159(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 160 under resourceCulture; the name 160 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString160() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey160(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 161 under resourceCulture; the name 161 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString161() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey161(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 162 under resourceCulture; the name 162 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString162() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey162(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 163 under resourceCulture; the name 163 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString163() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey163(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 164 under resourceCulture; the name 164 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString164() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey164(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 165 under resourceCulture; the name 165 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString165() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey165(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 166 under resourceCulture; the name 166 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString166() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey166(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 167 under resourceCulture; the name 167 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString167() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey167(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 168 under resourceCulture; the name 168 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString168() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey168(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 169 under resourceCulture; the name 169 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString169() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey169(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 170 under resourceCulture; the name 170 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString170() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey170(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 171 under resourceCulture; the name 171 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString171() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey171(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 172 under resourceCulture; the name 172 is the key number unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString172() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey172(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 173 under resourceCulture; the name 173 is the key number unchanged, and it
        /// closes the second run without the extra digit.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString173() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey173(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 174 under resourceCulture. The trailing 2 returns here, so the name 1742
        /// means key 174, and this holds for every method left in the class.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1742() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey174(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 175 under resourceCulture; the name 1752 is 175 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1752() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey175(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 176 under resourceCulture; the name 1762 is 176 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1762() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey176(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 177 under resourceCulture; the name 1772 is 177 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1772() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey177(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 178 under resourceCulture; the name 1782 is 178 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1782() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey178(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 179 under resourceCulture; the name 1792 is 179 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1792() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey179(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 180 under resourceCulture; the name 1802 is 180 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1802() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey180(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 181 under resourceCulture; the name 1812 is 181 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1812() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey181(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 182 under resourceCulture; the name 1822 is 182 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1822() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey182(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 183 under resourceCulture; the name 1832 is 183 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1832() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey183(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 184 under resourceCulture; the name 1842 is 184 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1842() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey184(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 185 under resourceCulture; the name 1852 is 185 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1852() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey185(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 186 under resourceCulture; the name 1862 is 186 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1862() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey186(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 187 under resourceCulture; the name 1872 is 187 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1872() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey187(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 188 under resourceCulture; the name 1882 is 188 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1882() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey188(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 189 under resourceCulture; the name 1892 is 189 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1892() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey189(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 190 under resourceCulture; the name 1902 is 190 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1902() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey190(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 191 under resourceCulture; the name 1912 is 191 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1912() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey191(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 192 under resourceCulture; the name 1922 is 192 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1922() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey192(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 193 under resourceCulture; the name 1932 is 193 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1932() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey193(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 194 under resourceCulture; the name 1942 is 194 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1942() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey194(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 195 under resourceCulture; the name 1952 is 195 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1952() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey195(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 196 under resourceCulture; the name 1962 is 196 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1962() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey196(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 197 under resourceCulture; the name 1972 is 197 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1972() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey197(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 198 under resourceCulture; the name 1982 is 198 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1982() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey198(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 199 under resourceCulture; the name 1992 is 199 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString1992() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey199(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 200 under resourceCulture; the name 2002 is 200 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString2002() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey200(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 201 under resourceCulture; the name 2012 is 201 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString2012() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey201(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 202 under resourceCulture; the name 2022 is 202 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString2022() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey202(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 203 under resourceCulture; the name 2032 is 203 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString2032() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey203(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 204 under resourceCulture; the name 2042 is 204 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString2042() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey204(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 205 under resourceCulture; the name 2052 is 205 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString2052() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey205(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 206 under resourceCulture; the name 2062 is 206 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString2062() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey206(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 207 under resourceCulture; the name 2072 is 207 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString2072() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey207(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 208 under resourceCulture; the name 2082 is 208 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString2082() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey208(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 209 under resourceCulture; the name 2092 is 209 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString2092() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey209(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 210 under resourceCulture; the name 2102 is 210 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString2102() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey210(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 211 under resourceCulture; the name 2112 is 211 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString2112() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey211(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 212 under resourceCulture; the name 2122 is 212 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString2122() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey212(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 213 under resourceCulture; the name 2132 is 213 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString2132() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey213(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 214 under resourceCulture; the name 2142 is 214 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString2142() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey214(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 215 under resourceCulture; the name 2152 is 215 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString2152() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey215(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 216 under resourceCulture; the name 2162 is 216 with a 2 appended.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString2162() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey216(), resourceCulture);
        }
        
        /// <summary>
        /// Fetches key 217 under resourceCulture; the name 2172 is 217 with a 2 appended. This is
        /// the highest key number used in this part of the class. Keys 001 through 217 each appear
        /// exactly once here, across 217 methods.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string LocalizedString2172() {
            return global::Localization.ResourceStrings2.ResourceManager.GetString(global::Localization2.ResourceStrings.ResourceKey217(), resourceCulture);
        }
    }
}
