/*
 * Holds localized texts fetched from ResourceStrings once, when the class is first initialized;
 * later language changes are not picked up.
 */
namespace Dialogs
{
    using Localization2;

    public static class CommonStrings
    {
        /// <summary>
        /// Unlike DialogStrings, these fields are not readonly, so any code can replace a value at
        /// run time.
        /// </summary>
        public static string Text01 = ResourceStrings.ajm();
        public static string Text02 = ResourceStrings.ajN();
        public static string Text03 = ResourceStrings.jb();
        public static string Text04 = ResourceStrings.ajn();
        public static string Text05 = ResourceStrings.ajO();
        public static string Text06 = ResourceStrings.ajo();
        public static string Text07 = ResourceStrings.ajP();
        public static string Text08 = ResourceStrings.ajp();
        public static string Text09 = ResourceStrings.ajQ();
        public static string Text10 = ResourceStrings.ajq();
        public static string Text11 = ResourceStrings.ym();
        public static string Text12 = ResourceStrings.ajR();
        public static string Text13 = ResourceStrings.ajr();
    }
}
