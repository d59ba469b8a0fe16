/*
 * Holds the standard designations and display labels used when building fasteners. Three
 * designations are compile-time constants that stay the same in every UI language. The rest come
 * from the two localization resource classes, either on each call or once when the type is
 * initialized.
 */
namespace App.Dialogs
{
    /// <summary>
    /// Класс описывает нормативные документы используемые при построении крепежа
    /// </summary>
    public class StandardDesignations
    {
        /// <summary>
        /// A constant label rather than a resource string, so it does not follow the UI language.
        /// </summary>
        public const string FreeConfigurationLabel = "Freie Konfiguration";

        /// <summary>
        /// Нормативный документ обозначающий DIN EN 14399-3
        /// </summary>
        public const string DinEn143993Designation = "DIN EN 14399-3";

        /// <summary>
        /// Нормативный документ обозначающий DIN EN 14399-4
        /// </summary>
        public const string DinEn143994Designation = "DIN EN 14399-4";

        /// <summary>
        /// Нормативный документ обозначающий DIN 7990
        /// </summary>
        public const string Din7990Designation = "DIN 7990";

        /// <summary>
        /// Reads the resource on every call, so the result is never a cached value.
        /// </summary>
        public static string GetBaseDesignation() { return Localization2.ResourceStrings.BaseDesignationText(); }

        /// <summary>
        /// Appends a resource suffix to GetBaseDesignation, so any change to the base text also
        /// changes this result.
        /// </summary>
        public static string GetFullDesignation() { return GetBaseDesignation() + Localization2.ResourceStrings.FullDesignationSuffixText(); }

        /// <summary>
        /// These three labels can be reassigned at run time, unlike the readonly fields below.
        /// Their starting text is read once, when the type is initialized.
        /// </summary>
        public static string PrimaryLabel = Localization2.ResourceStrings.PrimaryLabelText();

        public static string SecondaryLabel = Localization2.ResourceStrings.SecondaryLabelText();

        public static string TertiaryLabel = Localization2.ResourceStrings.TertiaryLabelText();

        /// <summary>
        /// Each readonly text is read from resources once, at type initialization, and keeps that
        /// value afterwards.
        /// </summary>
        public static readonly string FirstStandardText = Localization2.ResourceStrings.FirstStandardText();

        public static readonly string SecondStandardText = Localization2.ResourceStrings.SecondStandardText();

        /// <summary>
        /// Joins two resource strings. SecondCombinedText below uses the same first part with a
        /// different second part.
        /// </summary>
        public static readonly string FirstCombinedText = Localization.StringResources.LocalizedText006() + Localization.StringResources.LocalizedText005();

        public static readonly string SecondCombinedText = Localization.StringResources.LocalizedText006() + Localization.StringResources.LocalizedText007();

        public static readonly string ThirdStandardText = Localization2.ResourceStrings.ThirdStandardText();

        public static readonly string FourthStandardText = Localization2.ResourceStrings.FourthStandardText();

        public static readonly string FifthStandardText = Localization2.ResourceStrings.FifthStandardText();

        public static readonly string SixthStandardText = Localization2.ResourceStrings.SixthStandardText();

        public static readonly string SeventhStandardText = Localization2.ResourceStrings.SeventhStandardText();

        public static readonly string EighthStandardText = Localization2.ResourceStrings.EighthStandardText();

        public static readonly string NinthStandardText = Localization2.ResourceStrings.NinthStandardText();

        /// <summary>
        /// Joins a string from Localization with a suffix from Localization2, so its text depends
        /// on both resource classes.
        /// </summary>
        public static readonly string CombinedNinthText = Localization.StringResources.LocalizedText089() + Localization2.ResourceStrings.CombinedNinthSuffixText();

        public static readonly string TenthStandardText = Localization2.ResourceStrings.TenthStandardText();

        public static readonly string EleventhStandardText = Localization2.ResourceStrings.EleventhStandardText();

        public static readonly string TwelfthStandardText = Localization2.ResourceStrings.TwelfthStandardText();

        public static readonly string ThirteenthStandardText = Localization2.ResourceStrings.ThirteenthStandardText();

        public static readonly string FourteenthStandardText = Localization2.ResourceStrings.FourteenthStandardText();
    }
}
