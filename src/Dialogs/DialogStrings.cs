/*
 * Collects localized dialog texts from several lookup classes into numbered static fields. Each
 * lookup runs once, in declaration order, when the type is first used.
 */
namespace Dialogs
{
    using Localization;
    using Localization2;

    /// <summary>
    /// If any lookup throws during initialization, the type stays unusable, and every later access
    /// to any field throws TypeInitializationException.
    /// </summary>
    public static class DialogStrings
    {
        /// <summary>
        /// Text01 and Text07 use the same lookup, as do Text02 and Text08, so each pair holds equal
        /// text and changing one source changes both fields.
        /// </summary>
        public static readonly string Text01 = ResourceStrings2.LocalizedString138();
        public static readonly string Text02 = ResourceStrings2.LocalizedString140();
        public static readonly string Text03 = ResourceStrings2.LocalizedString142();
        /// <summary>
        /// The fields are readonly, so their values cannot be replaced after type initialization.
        /// </summary>
        public static readonly string Text04 = ResourceStrings2.LocalizedString127();
        public static readonly string Text05 = ResourceStrings2.LocalizedString144();
        public static readonly string Text06 = ResourceStrings2.LocalizedString132();
        public static readonly string Text07 = ResourceStrings2.LocalizedString138();
        public static readonly string Text08 = ResourceStrings2.LocalizedString140();
        /// <summary>
        /// Text09, Text21 and Text77 come from ErrorStrings, and Text24 comes from
        /// LocalizedStrings; every other field comes from ResourceStrings2 or ResourceStrings.
        /// </summary>
        public static readonly string Text09 = ErrorStrings.ErrorText05();
        public static readonly string Text10 = ResourceStrings2.LocalizedString147();
        /// <summary>
        /// Resource numbers here do not rise with the field numbers: Text11 to Text13 map to 0143,
        /// 0123 and 0133, and Text14 and Text15 map to 178 and 177.
        /// </summary>
        public static readonly string Text11 = ResourceStrings2.ResourceText0143();
        public static readonly string Text12 = ResourceStrings2.ResourceText0123();
        public static readonly string Text13 = ResourceStrings2.ResourceText0133();
        public static readonly string Text14 = ResourceStrings2.ResourceString178();
        public static readonly string Text15 = ResourceStrings2.ResourceString177();
        public static readonly string Text16 = ResourceStrings2.LocalizedString0192();
        public static readonly string Text17 = ResourceStrings2.LocalizedString071();
        public static readonly string Text18 = ResourceStrings2.LocalizedString037();
        public static readonly string Text19 = ResourceStrings2.LocalizedString038();
        public static readonly string Text20 = ResourceStrings2.LocalizedString039();
        public static readonly string Text21 = ErrorStrings.ErrorText07();
        public static readonly string Text22 = ResourceStrings2.Message131();
        public static readonly string Text23 = ResourceStrings2.Message130();
        public static readonly string Text24 = LocalizedStrings.LocalizedText01();
        public static readonly string Text25 = ResourceStrings2.QR();
        public static readonly string Text26 = ResourceStrings2.ResourceText0822();
        public static readonly string Text27 = ResourceStrings2.ResourceText0812();
        public static readonly string Text28 = ResourceStrings2.LocalizedString0662();
        public static readonly string Text29 = ResourceStrings2.ResourceText1283();
        public static readonly string Text30 = ResourceStrings2.ResourceText1273();
        /// <summary>
        /// Text31 to Text62 use ResourceStrings, except Text43 and Text44.
        /// </summary>
        public static readonly string Text31 = ResourceStrings.ajS();
        public static readonly string Text32 = ResourceStrings.yz();
        public static readonly string Text33 = ResourceStrings.ajs();
        public static readonly string Text34 = ResourceStrings.ajT();
        public static readonly string Text35 = ResourceStrings.ajt();
        public static readonly string Text36 = ResourceStrings.ajU();
        public static readonly string Text37 = ResourceStrings.aju();
        public static readonly string Text38 = ResourceStrings.ajV();
        public static readonly string Text39 = ResourceStrings.ajv();
        public static readonly string Text40 = ResourceStrings.ajW();
        public static readonly string Text41 = ResourceStrings.ajw();
        public static readonly string Text42 = ResourceStrings.ajX();
        public static readonly string Text43 = ResourceStrings2.ResourceText0242();
        public static readonly string Text44 = ResourceStrings2.ResourceString002();
        public static readonly string Text45 = ResourceStrings.ajx();
        public static readonly string Text46 = ResourceStrings.ajY();
        public static readonly string Text47 = ResourceStrings.ajy();
        public static readonly string Text48 = ResourceStrings.ajZ();
        public static readonly string Text49 = ResourceStrings.Et();
        public static readonly string Text50 = ResourceStrings.aJj();
        public static readonly string Text51 = ResourceStrings.ajz();
        public static readonly string Text52 = ResourceStrings.aKA();
        public static readonly string Text53 = ResourceStrings.aKa();
        public static readonly string Text54 = ResourceStrings.aKB();
        public static readonly string Text55 = ResourceStrings.aKb();
        public static readonly string Text56 = ResourceStrings.aKC();
        public static readonly string Text57 = ResourceStrings.aKc();
        public static readonly string Text58 = ResourceStrings.aKD();
        public static readonly string Text59 = ResourceStrings.aKd();
        public static readonly string Text60 = ResourceStrings.aKE();
        public static readonly string Text61 = ResourceStrings.aKe();
        public static readonly string Text62 = ResourceStrings.aKF();
        /// <summary>
        /// Field order does not follow resource order: Text63 is 149, Text64 to Text71 are 155 to
        /// 162, and Text72 to Text76 are 150 to 154. Check this mapping when adding or reordering
        /// entries.
        /// </summary>
        public static readonly string Text63 = ResourceStrings2.ResourceText149();
        public static readonly string Text64 = ResourceStrings2.ResourceText155();
        public static readonly string Text65 = ResourceStrings2.ResourceText156();
        public static readonly string Text66 = ResourceStrings2.ResourceText157();
        public static readonly string Text67 = ResourceStrings2.ResourceText158();
        public static readonly string Text68 = ResourceStrings2.ResourceText159();
        public static readonly string Text69 = ResourceStrings2.ResourceText160();
        public static readonly string Text70 = ResourceStrings2.ResourceText161();
        public static readonly string Text71 = ResourceStrings2.ResourceText162();
        public static readonly string Text72 = ResourceStrings2.ResourceText150();
        public static readonly string Text73 = ResourceStrings2.ResourceText151();
        public static readonly string Text74 = ResourceStrings2.ResourceText152();
        public static readonly string Text75 = ResourceStrings2.ResourceText153();
        public static readonly string Text76 = ResourceStrings2.ResourceText154();
        public static readonly string Text77 = ErrorStrings.ErrorText09();
        /// <summary>
        /// Text78 and Text79 come from ResourceStrings again.
        /// </summary>
        public static readonly string Text78 = ResourceStrings.aKf();
        public static readonly string Text79 = ResourceStrings.aKG();
        /// <summary>
        /// Text81 and Text82 map to Message102 and Message101, out of numeric order.
        /// </summary>
        public static readonly string Text80 = ResourceStrings2.Message100();
        public static readonly string Text81 = ResourceStrings2.Message102();
        public static readonly string Text82 = ResourceStrings2.Message101();
        public static readonly string Text83 = ResourceStrings2.Message103();
        public static readonly string Text84 = ResourceStrings2.ResourceText1072();
    }
}
