/*
 * Provides 217 public static string accessors. Each one looks up a localized text by passing a key
 * and the shared resourceCulture value to ResourceManager.GetString. No key is written out in this
 * file: each accessor first calls a static method of Localization2.ResourceStrings that returns
 * the key, so the key text lives in that other type. These are static methods, so ResourceManager
 * and resourceCulture must be static members of this partial class, and one culture setting
 * governs every lookup here. Nothing is cached or checked: each call repeats the lookup and
 * returns its result as is.
 */
namespace Localization {
    
    public partial class ResourceStrings2 {
        
        /// <summary>
        /// Returns the text stored under the key that ResourceString093 supplies, in whatever
        /// culture resourceCulture holds at the moment of the call. C# evaluates arguments left to
        /// right, so the key method runs before resourceCulture is read. If the key method throws,
        /// GetString is never reached and the exception goes straight to the caller.
        /// </summary>
        public static string ResourceText0012() {
            // To find the key method from the accessor name, take the first three digits after
            // ResourceText and add 92. Here 001 + 92 = 093. The same offset holds for the first
            // 125 accessors, down to ResourceText1252.
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString093(), resourceCulture);
        }
        
        /// <summary>
        /// This name has three digits while ResourceText0012 above has four, so callers must use
        /// the exact spelling. The offset still gives the key method: 2 + 92 = 94, which is
        /// ResourceString094.
        /// </summary>
        public static string ResourceText002() {
            // The key method is called on the type itself, so no instance of
            // Localization2.ResourceStrings is created or needed to produce the key.
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString094(), resourceCulture);
        }
        
        /// <summary>
        /// resourceCulture is read fresh on every call rather than captured once. Code that changes
        /// it between two calls to this method can get two different texts back for the same
        /// ResourceString095 key.
        /// </summary>
        public static string ResourceText0032() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString095(), resourceCulture);
        }
        
        /// <summary>
        /// The result is not formatted, trimmed or tested here. Whatever GetString yields, null
        /// included, reaches the caller unchanged, so any handling of a missing entry belongs to
        /// the caller.
        /// </summary>
        public static string ResourceText004() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString096(), resourceCulture);
        }
        
        /// <summary>
        /// No result is kept between calls. Calling this method twice performs two full lookups and
        /// runs ResourceString097 twice, so a caller that needs the text repeatedly can hold it in
        /// a local.
        /// </summary>
        public static string ResourceText0052() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString097(), resourceCulture);
        }
        
        /// <summary>
        /// To point this accessor at a different entry, change the key that ResourceString098
        /// returns, or change which key method is called here. The GetString call and the culture
        /// argument stay as they are.
        /// </summary>
        public static string ResourceText006() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString098(), resourceCulture);
        }
        
        /// <summary>
        /// Trace: first three digits 007, and 7 + 92 = 99, giving ResourceString099. The trailing 2
        /// in the name plays no part in finding the key.
        /// </summary>
        public static string ResourceText0072() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString099(), resourceCulture);
        }
        
        /// <summary>
        /// 8 + 92 = 100, so the key method's number reaches three significant digits while this
        /// accessor's name stays at 008.
        /// </summary>
        public static string ResourceText008() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString100(), resourceCulture);
        }
        
        /// <summary>
        /// The method takes no parameters. Its result can depend only on the key from
        /// ResourceString101, on resourceCulture, and on what ResourceManager holds.
        /// </summary>
        public static string ResourceText009() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString101(), resourceCulture);
        }
        
        /// <summary>
        /// 10 + 92 = 102: ResourceText010 reads the ResourceString102 key.
        /// </summary>
        public static string ResourceText010() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString102(), resourceCulture);
        }
        
        /// <summary>
        /// No try or catch surrounds the lookup, so any exception GetString raises passes to the
        /// caller of ResourceText011 unchanged.
        /// </summary>
        public static string ResourceText011() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString103(), resourceCulture);
        }
        
        /// <summary>
        /// ResourceStrings2 is declared partial, so these methods are compiled into the same class
        /// as its other parts. That is how ResourceManager and resourceCulture can be used here
        /// without qualification.
        /// </summary>
        public static string ResourceText012() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString104(), resourceCulture);
        }
        
        /// <summary>
        /// The key type is written with its full Localization2 prefix. This code sits in namespace
        /// Localization, so a bare ResourceStrings would be looked up from this class and namespace
        /// outward and could bind to a different type.
        /// </summary>
        public static string ResourceText013() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString105(), resourceCulture);
        }
        
        /// <summary>
        /// 14 + 92 = 106: this accessor depends on ResourceString106.
        /// </summary>
        public static string ResourceText014() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString106(), resourceCulture);
        }
        
        public static string ResourceText015() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString107(), resourceCulture);
        }
        
        public static string ResourceText016() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString108(), resourceCulture);
        }
        
        /// <summary>
        /// The accessors are listed in ascending order of their key methods, ResourceString093
        /// first and ResourceString217 last in this group. A new accessor placed by its key number
        /// keeps that order readable.
        /// </summary>
        public static string ResourceText017() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString109(), resourceCulture);
        }
        
        public static string ResourceText018() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString110(), resourceCulture);
        }
        
        /// <summary>
        /// This name ends in a 3 rather than the 2 used by ResourceText0012 and others. The first
        /// three digits still decide the key: 19 + 92 = 111, which matches ResourceString111.
        /// </summary>
        public static string ResourceText0193() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString111(), resourceCulture);
        }
        
        /// <summary>
        /// The name goes back to three digits here: 20 + 92 = 112, so ResourceString112.
        /// </summary>
        public static string ResourceText020() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString112(), resourceCulture);
        }
        
        public static string ResourceText021() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString113(), resourceCulture);
        }
        
        public static string ResourceText022() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString114(), resourceCulture);
        }
        
        public static string ResourceText023() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString115(), resourceCulture);
        }
        
        /// <summary>
        /// 24 + 92 = 116: the key comes from ResourceString116.
        /// </summary>
        public static string ResourceText024() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString116(), resourceCulture);
        }
        
        public static string ResourceText025() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString117(), resourceCulture);
        }
        
        public static string ResourceText026() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString118(), resourceCulture);
        }
        
        /// <summary>
        /// 27 + 92 = 119: the key comes from ResourceString119.
        /// </summary>
        public static string ResourceText027() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString119(), resourceCulture);
        }
        
        public static string ResourceText028() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString120(), resourceCulture);
        }
        
        public static string ResourceText029() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString121(), resourceCulture);
        }
        
        /// <summary>
        /// 30 + 92 = 122: ResourceText030 reads ResourceString122.
        /// </summary>
        public static string ResourceText030() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString122(), resourceCulture);
        }
        
        public static string ResourceText031() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString123(), resourceCulture);
        }
        
        public static string ResourceText032() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString124(), resourceCulture);
        }
        
        /// <summary>
        /// 33 + 92 = 125: ResourceText033 reads ResourceString125.
        /// </summary>
        public static string ResourceText033() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString125(), resourceCulture);
        }
        
        public static string ResourceText034() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString126(), resourceCulture);
        }
        
        public static string ResourceText035() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString127(), resourceCulture);
        }
        
        public static string ResourceText036() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString128(), resourceCulture);
        }
        
        /// <summary>
        /// Names from ResourceText036 to ResourceText050 alternate between three and four digits.
        /// Here the first three digits are 037, and 37 + 92 = 129, so ResourceString129.
        /// </summary>
        public static string ResourceText0372() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString129(), resourceCulture);
        }
        
        public static string ResourceText038() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString130(), resourceCulture);
        }
        
        /// <summary>
        /// 39 + 92 = 131: ResourceString131 supplies the key; the trailing 2 is ignored.
        /// </summary>
        public static string ResourceText0392() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString131(), resourceCulture);
        }
        
        public static string ResourceText040() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString132(), resourceCulture);
        }
        
        public static string ResourceText0412() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString133(), resourceCulture);
        }
        
        public static string ResourceText042() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString134(), resourceCulture);
        }
        
        /// <summary>
        /// 43 + 92 = 135: the key comes from ResourceString135.
        /// </summary>
        public static string ResourceText0432() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString135(), resourceCulture);
        }
        
        public static string ResourceText044() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString136(), resourceCulture);
        }
        
        public static string ResourceText0452() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString137(), resourceCulture);
        }
        
        public static string ResourceText046() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString138(), resourceCulture);
        }
        
        public static string ResourceText0472() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString139(), resourceCulture);
        }
        
        public static string ResourceText048() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString140(), resourceCulture);
        }
        
        public static string ResourceText0492() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString141(), resourceCulture);
        }
        
        /// <summary>
        /// 50 + 92 = 142. This is the last three-digit name before a run of names ending in 2, from
        /// ResourceText0512 through ResourceText0782.
        /// </summary>
        public static string ResourceText050() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString142(), resourceCulture);
        }
        
        /// <summary>
        /// Trace: 051 + 92 = 143, so ResourceString143.
        /// </summary>
        public static string ResourceText0512() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString143(), resourceCulture);
        }
        
        public static string ResourceText0522() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString144(), resourceCulture);
        }
        
        public static string ResourceText0532() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString145(), resourceCulture);
        }
        
        public static string ResourceText0542() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString146(), resourceCulture);
        }
        
        public static string ResourceText0552() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString147(), resourceCulture);
        }
        
        public static string ResourceText0562() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString148(), resourceCulture);
        }
        
        public static string ResourceText0572() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString149(), resourceCulture);
        }
        
        public static string ResourceText0582() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString150(), resourceCulture);
        }
        
        public static string ResourceText0592() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString151(), resourceCulture);
        }
        
        public static string ResourceText0602() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString152(), resourceCulture);
        }
        
        public static string ResourceText0612() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString153(), resourceCulture);
        }
        
        /// <summary>
        /// 62 + 92 = 154: ResourceText0622 reads ResourceString154.
        /// </summary>
        public static string ResourceText0622() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString154(), resourceCulture);
        }
        
        public static string ResourceText0632() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString155(), resourceCulture);
        }
        
        public static string ResourceText0642() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString156(), resourceCulture);
        }
        
        public static string ResourceText0652() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString157(), resourceCulture);
        }
        
        public static string ResourceText0662() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString158(), resourceCulture);
        }
        
        public static string ResourceText0672() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString159(), resourceCulture);
        }
        
        public static string ResourceText0682() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString160(), resourceCulture);
        }
        
        public static string ResourceText0692() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString161(), resourceCulture);
        }
        
        public static string ResourceText0702() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString162(), resourceCulture);
        }
        
        public static string ResourceText0712() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString163(), resourceCulture);
        }
        
        public static string ResourceText0722() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString164(), resourceCulture);
        }
        
        /// <summary>
        /// 73 + 92 = 165: the key comes from ResourceString165.
        /// </summary>
        public static string ResourceText0732() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString165(), resourceCulture);
        }
        
        public static string ResourceText0742() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString166(), resourceCulture);
        }
        
        public static string ResourceText0752() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString167(), resourceCulture);
        }
        
        public static string ResourceText0762() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString168(), resourceCulture);
        }
        
        public static string ResourceText0772() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString169(), resourceCulture);
        }
        
        public static string ResourceText0782() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString170(), resourceCulture);
        }
        
        /// <summary>
        /// From here through ResourceText0873 the names end in 3 instead of 2. The offset is
        /// unchanged: 79 + 92 = 171, so ResourceString171.
        /// </summary>
        public static string ResourceText0793() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString171(), resourceCulture);
        }
        
        public static string ResourceText0803() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString172(), resourceCulture);
        }
        
        public static string ResourceText0813() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString173(), resourceCulture);
        }
        
        public static string ResourceText0823() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString174(), resourceCulture);
        }
        
        public static string ResourceText0833() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString175(), resourceCulture);
        }
        
        public static string ResourceText0843() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString176(), resourceCulture);
        }
        
        public static string ResourceText0853() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString177(), resourceCulture);
        }
        
        public static string ResourceText0863() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString178(), resourceCulture);
        }
        
        /// <summary>
        /// 87 + 92 = 179: ResourceString179. This closes the run of names ending in 3.
        /// </summary>
        public static string ResourceText0873() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString179(), resourceCulture);
        }
        
        /// <summary>
        /// Back to three-digit names: 88 + 92 = 180, so ResourceString180.
        /// </summary>
        public static string ResourceText088() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString180(), resourceCulture);
        }
        
        public static string ResourceText089() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString181(), resourceCulture);
        }
        
        public static string ResourceText090() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString182(), resourceCulture);
        }
        
        public static string ResourceText091() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString183(), resourceCulture);
        }
        
        public static string ResourceText092() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString184(), resourceCulture);
        }
        
        /// <summary>
        /// ResourceText093 reads ResourceString185 (93 + 92), not ResourceString093. That key
        /// belongs to ResourceText0012, so the matching digits do not mean matching keys.
        /// </summary>
        public static string ResourceText093() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString185(), resourceCulture);
        }
        
        public static string ResourceText094() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString186(), resourceCulture);
        }
        
        public static string ResourceText095() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString187(), resourceCulture);
        }
        
        /// <summary>
        /// 96 + 92 = 188: ResourceText096 reads ResourceString188.
        /// </summary>
        public static string ResourceText096() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString188(), resourceCulture);
        }
        
        public static string ResourceText097() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString189(), resourceCulture);
        }
        
        public static string ResourceText098() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString190(), resourceCulture);
        }
        
        public static string ResourceText099() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString191(), resourceCulture);
        }
        
        /// <summary>
        /// ResourceText100 reads ResourceString192 (100 + 92). ResourceText192, further down, reads
        /// a LocalizedString key instead, so the same digits point to different entries again.
        /// </summary>
        public static string ResourceText100() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString192(), resourceCulture);
        }
        
        public static string ResourceText101() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString193(), resourceCulture);
        }
        
        public static string ResourceText102() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString194(), resourceCulture);
        }
        
        /// <summary>
        /// Names ending in 2 resume here and last through ResourceText1252. 103 + 92 = 195, so
        /// ResourceString195.
        /// </summary>
        public static string ResourceText1032() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString195(), resourceCulture);
        }
        
        public static string ResourceText1042() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString196(), resourceCulture);
        }
        
        public static string ResourceText1052() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString197(), resourceCulture);
        }
        
        public static string ResourceText1062() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString198(), resourceCulture);
        }
        
        public static string ResourceText1072() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString199(), resourceCulture);
        }
        
        public static string ResourceText1082() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString200(), resourceCulture);
        }
        
        public static string ResourceText1092() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString201(), resourceCulture);
        }
        
        public static string ResourceText1102() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString202(), resourceCulture);
        }
        
        public static string ResourceText1112() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString203(), resourceCulture);
        }
        
        /// <summary>
        /// 112 + 92 = 204: the key comes from ResourceString204.
        /// </summary>
        public static string ResourceText1122() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString204(), resourceCulture);
        }
        
        public static string ResourceText1132() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString205(), resourceCulture);
        }
        
        public static string ResourceText1142() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString206(), resourceCulture);
        }
        
        public static string ResourceText1152() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString207(), resourceCulture);
        }
        
        public static string ResourceText1162() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString208(), resourceCulture);
        }
        
        public static string ResourceText1172() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString209(), resourceCulture);
        }
        
        /// <summary>
        /// 118 + 92 = 210: ResourceText1182 reads ResourceString210.
        /// </summary>
        public static string ResourceText1182() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString210(), resourceCulture);
        }
        
        public static string ResourceText1192() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString211(), resourceCulture);
        }
        
        public static string ResourceText1202() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString212(), resourceCulture);
        }
        
        public static string ResourceText1212() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString213(), resourceCulture);
        }
        
        public static string ResourceText1222() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString214(), resourceCulture);
        }
        
        public static string ResourceText1232() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString215(), resourceCulture);
        }
        
        public static string ResourceText1242() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString216(), resourceCulture);
        }
        
        /// <summary>
        /// This is the last accessor fed by a ResourceString method: 125 + 92 = 217. From the next
        /// method on, keys come from LocalizedString methods and the offset changes.
        /// </summary>
        public static string ResourceText1252() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ResourceString217(), resourceCulture);
        }
        
        /// <summary>
        /// Keys now come from the LocalizedString methods. For this group, subtract 125 from the
        /// first three digits of the name: 126 − 125 = 1, giving LocalizedString0012. Note that
        /// ResourceText0012 reads a different key, from ResourceString093.
        /// </summary>
        public static string ResourceText1262() {
            // The key method's name keeps a trailing 2 after the three-digit number, so searching
            // for LocalizedString001 without it will not match this call.
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0012(), resourceCulture);
        }
        
        public static string ResourceText1272() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0022(), resourceCulture);
        }
        
        public static string ResourceText1282() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0032(), resourceCulture);
        }
        
        public static string ResourceText1292() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0042(), resourceCulture);
        }
        
        public static string ResourceText1302() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0052(), resourceCulture);
        }
        
        public static string ResourceText1312() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0062(), resourceCulture);
        }
        
        public static string ResourceText1322() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0072(), resourceCulture);
        }
        
        public static string ResourceText1332() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0082(), resourceCulture);
        }
        
        public static string ResourceText1342() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0092(), resourceCulture);
        }
        
        public static string ResourceText1352() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0102(), resourceCulture);
        }
        
        /// <summary>
        /// 136 − 125 = 11: the key comes from LocalizedString0112.
        /// </summary>
        public static string ResourceText1362() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0112(), resourceCulture);
        }
        
        public static string ResourceText1372() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0122(), resourceCulture);
        }
        
        public static string ResourceText1382() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0132(), resourceCulture);
        }
        
        public static string ResourceText1392() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0142(), resourceCulture);
        }
        
        public static string ResourceText1402() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0152(), resourceCulture);
        }
        
        public static string ResourceText1412() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0162(), resourceCulture);
        }
        
        public static string ResourceText1422() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0172(), resourceCulture);
        }
        
        public static string ResourceText1432() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0182(), resourceCulture);
        }
        
        public static string ResourceText1442() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0192(), resourceCulture);
        }
        
        public static string ResourceText1452() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0202(), resourceCulture);
        }
        
        /// <summary>
        /// 146 − 125 = 21: ResourceText1462 reads LocalizedString0212.
        /// </summary>
        public static string ResourceText1462() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0212(), resourceCulture);
        }
        
        public static string ResourceText1472() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0222(), resourceCulture);
        }
        
        public static string ResourceText1482() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0232(), resourceCulture);
        }
        
        public static string ResourceText1492() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0242(), resourceCulture);
        }
        
        public static string ResourceText1502() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0252(), resourceCulture);
        }
        
        public static string ResourceText1512() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0262(), resourceCulture);
        }
        
        public static string ResourceText1522() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0272(), resourceCulture);
        }
        
        public static string ResourceText1532() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0282(), resourceCulture);
        }
        
        public static string ResourceText1542() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0292(), resourceCulture);
        }
        
        public static string ResourceText1552() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0302(), resourceCulture);
        }
        
        /// <summary>
        /// 156 − 125 = 31: the key comes from LocalizedString0312.
        /// </summary>
        public static string ResourceText1562() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0312(), resourceCulture);
        }
        
        public static string ResourceText1572() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0322(), resourceCulture);
        }
        
        public static string ResourceText1582() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0332(), resourceCulture);
        }
        
        public static string ResourceText1592() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0342(), resourceCulture);
        }
        
        public static string ResourceText1602() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0352(), resourceCulture);
        }
        
        public static string ResourceText1612() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0362(), resourceCulture);
        }
        
        public static string ResourceText1622() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0372(), resourceCulture);
        }
        
        public static string ResourceText1632() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0382(), resourceCulture);
        }
        
        public static string ResourceText1642() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0392(), resourceCulture);
        }
        
        public static string ResourceText1652() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0402(), resourceCulture);
        }
        
        /// <summary>
        /// 166 − 125 = 41: ResourceText1662 reads LocalizedString0412.
        /// </summary>
        public static string ResourceText1662() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0412(), resourceCulture);
        }
        
        public static string ResourceText1672() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0422(), resourceCulture);
        }
        
        public static string ResourceText1682() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0432(), resourceCulture);
        }
        
        public static string ResourceText1692() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0442(), resourceCulture);
        }
        
        public static string ResourceText1702() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0452(), resourceCulture);
        }
        
        public static string ResourceText1712() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0462(), resourceCulture);
        }
        
        public static string ResourceText1722() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0472(), resourceCulture);
        }
        
        public static string ResourceText1732() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0482(), resourceCulture);
        }
        
        public static string ResourceText1742() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0492(), resourceCulture);
        }
        
        public static string ResourceText1752() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0502(), resourceCulture);
        }
        
        /// <summary>
        /// 176 − 125 = 51: LocalizedString0512. This is the last four-digit key spelling before a
        /// run of three-digit ones.
        /// </summary>
        public static string ResourceText1762() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0512(), resourceCulture);
        }
        
        /// <summary>
        /// 177 − 125 = 52, but the key method is spelled LocalizedString052 without the trailing 2.
        /// That shorter spelling continues through LocalizedString069.
        /// </summary>
        public static string ResourceText1772() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString052(), resourceCulture);
        }
        
        public static string ResourceText1782() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString053(), resourceCulture);
        }
        
        public static string ResourceText1792() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString054(), resourceCulture);
        }
        
        public static string ResourceText1802() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString055(), resourceCulture);
        }
        
        public static string ResourceText1812() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString056(), resourceCulture);
        }
        
        public static string ResourceText1822() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString057(), resourceCulture);
        }
        
        /// <summary>
        /// This name ends in 3, as do the others through ResourceText1913. 183 − 125 = 58 still
        /// gives the key, LocalizedString058.
        /// </summary>
        public static string ResourceText1833() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString058(), resourceCulture);
        }
        
        public static string ResourceText1843() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString059(), resourceCulture);
        }
        
        public static string ResourceText1853() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString060(), resourceCulture);
        }
        
        public static string ResourceText1863() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString061(), resourceCulture);
        }
        
        public static string ResourceText1873() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString062(), resourceCulture);
        }
        
        public static string ResourceText1883() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString063(), resourceCulture);
        }
        
        public static string ResourceText1893() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString064(), resourceCulture);
        }
        
        public static string ResourceText1903() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString065(), resourceCulture);
        }
        
        /// <summary>
        /// 191 − 125 = 66: LocalizedString066. This is the last name ending in 3 in this group.
        /// </summary>
        public static string ResourceText1913() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString066(), resourceCulture);
        }
        
        /// <summary>
        /// Both this name and its key have three digits: 192 − 125 = 67, so LocalizedString067.
        /// </summary>
        public static string ResourceText192() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString067(), resourceCulture);
        }
        
        public static string ResourceText193() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString068(), resourceCulture);
        }
        
        /// <summary>
        /// 194 − 125 = 69: LocalizedString069, the last key spelled with three digits.
        /// </summary>
        public static string ResourceText194() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString069(), resourceCulture);
        }
        
        /// <summary>
        /// The name keeps three digits but the key spelling goes back to four: 195 − 125 = 70, so
        /// LocalizedString0702.
        /// </summary>
        public static string ResourceText195() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0702(), resourceCulture);
        }
        
        public static string ResourceText196() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0712(), resourceCulture);
        }
        
        public static string ResourceText197() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0722(), resourceCulture);
        }
        
        public static string ResourceText198() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0732(), resourceCulture);
        }
        
        public static string ResourceText199() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0742(), resourceCulture);
        }
        
        public static string ResourceText200() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0752(), resourceCulture);
        }
        
        /// <summary>
        /// 201 − 125 = 76: the key comes from LocalizedString0762.
        /// </summary>
        public static string ResourceText201() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0762(), resourceCulture);
        }
        
        public static string ResourceText202() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0772(), resourceCulture);
        }
        
        public static string ResourceText203() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0782(), resourceCulture);
        }
        
        public static string ResourceText204() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0792(), resourceCulture);
        }
        
        public static string ResourceText205() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0802(), resourceCulture);
        }
        
        public static string ResourceText206() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0812(), resourceCulture);
        }
        
        /// <summary>
        /// Names ending in 2 return here, through ResourceText2142. 207 − 125 = 82, so
        /// LocalizedString0822.
        /// </summary>
        public static string ResourceText2072() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0822(), resourceCulture);
        }
        
        public static string ResourceText2082() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0832(), resourceCulture);
        }
        
        public static string ResourceText2092() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0842(), resourceCulture);
        }
        
        public static string ResourceText2102() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0852(), resourceCulture);
        }
        
        public static string ResourceText2112() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0862(), resourceCulture);
        }
        
        public static string ResourceText2122() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0872(), resourceCulture);
        }
        
        public static string ResourceText2132() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0882(), resourceCulture);
        }
        
        /// <summary>
        /// 214 − 125 = 89: LocalizedString0892.
        /// </summary>
        public static string ResourceText2142() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0892(), resourceCulture);
        }
        
        /// <summary>
        /// 215 − 125 = 90: ResourceText215 reads LocalizedString0902.
        /// </summary>
        public static string ResourceText215() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0902(), resourceCulture);
        }
        
        public static string ResourceText216() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0912(), resourceCulture);
        }
        
        /// <summary>
        /// This is the last accessor: 217 − 125 = 92, so LocalizedString0922. The number 92 is also
        /// the count of accessors in this LocalizedString group, which runs from ResourceText1262
        /// to here.
        /// </summary>
        public static string ResourceText217() {
            return ResourceManager.GetString(Localization2.ResourceStrings.LocalizedString0922(), resourceCulture);
        }
    }
}
