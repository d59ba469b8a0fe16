/*
 * Holds four localized tool texts, fetched once at type initialization into mutable static fields;
 * Text01 to Text03 come from ResourceStrings2 and Text04 from ResourceStrings.
 */
namespace Dialogs
{
    using Localization;
    using Localization2;

    public static class ToolStrings
    {
        public static string Text01 = ResourceStrings2.ResourceText0623();
        public static string Text02 = ResourceStrings2.ResourceText0603();
        public static string Text03 = ResourceStrings2.ResourceText0573();

        public static string Text04 = ResourceStrings.aKg();
    }
}
