// Hidden strings of the profile dialogs: each accessor returns its own name.
namespace ProfileDialogs
{
    /// <summary>
    /// Internal and static, so it holds no state, has no instances, and only code in the same
    /// assembly can call these accessors.
    /// </summary>
    internal static class StringTable
    {
        /// <summary>
        /// nameof is resolved at compile time, so each accessor returns a constant equal to its own
        /// identifier: GetText0 returns "GetText0" and GetText42 returns "GetText42". Renaming a
        /// method therefore also changes the text it returns, and no lookup or resource file is
        /// involved.
        /// </summary>
        public static string GetText0() => nameof(GetText0);
        public static string GetText1() => nameof(GetText1);
        public static string GetText2() => nameof(GetText2);
        public static string GetText3() => nameof(GetText3);
        public static string GetText4() => nameof(GetText4);
        public static string GetText5() => nameof(GetText5);
        public static string GetText6() => nameof(GetText6);
        public static string GetText7() => nameof(GetText7);
        public static string GetText8() => nameof(GetText8);
        public static string GetText9() => nameof(GetText9);
        public static string GetText10() => nameof(GetText10);
        public static string GetText11() => nameof(GetText11);
        public static string GetText12() => nameof(GetText12);
        public static string GetText13() => nameof(GetText13);
        public static string GetText14() => nameof(GetText14);
        public static string GetText15() => nameof(GetText15);
        public static string GetText16() => nameof(GetText16);
        public static string GetText17() => nameof(GetText17);
        public static string GetText18() => nameof(GetText18);
        public static string GetText19() => nameof(GetText19);
        public static string GetText20() => nameof(GetText20);
        public static string GetText21() => nameof(GetText21);
        public static string GetText22() => nameof(GetText22);
        public static string GetText23() => nameof(GetText23);
        public static string GetText24() => nameof(GetText24);
        public static string GetText25() => nameof(GetText25);
        public static string GetText26() => nameof(GetText26);
        public static string GetText27() => nameof(GetText27);
        public static string GetText28() => nameof(GetText28);
        public static string GetText29() => nameof(GetText29);
        public static string GetText30() => nameof(GetText30);
        public static string GetText31() => nameof(GetText31);
        public static string GetText32() => nameof(GetText32);
        public static string GetText33() => nameof(GetText33);
        public static string GetText34() => nameof(GetText34);
        public static string GetText35() => nameof(GetText35);
        public static string GetText36() => nameof(GetText36);
        public static string GetText37() => nameof(GetText37);
        public static string GetText38() => nameof(GetText38);
        public static string GetText39() => nameof(GetText39);
        public static string GetText40() => nameof(GetText40);
        public static string GetText41() => nameof(GetText41);
        public static string GetText42() => nameof(GetText42);
    }
}
