/*
 * Gives each of forty-six texts a static accessor, Text00 through Text45, that takes no arguments
 * and returns a fixed string. No state is held and no resource or culture lookup is made, so calls
 * can come in any order and always give the same result.
 */
namespace App.Pipeline.Localization
{
    /// <summary>
    /// 028's hidden log and error texts; each accessor returns its own name.
    /// </summary>
    internal static class LocalizedStrings
    {
        /// <summary>
        /// nameof is resolved when the code is compiled, so this returns the literal "Text00"; the
        /// string comes from the method name and is not looked up anywhere at run time.
        /// </summary>
        public static string Text00() => nameof(Text00);

        public static string Text01() => nameof(Text01);

        public static string Text02() => nameof(Text02);

        public static string Text03() => nameof(Text03);

        public static string Text04() => nameof(Text04);

        public static string Text05() => nameof(Text05);

        public static string Text06() => nameof(Text06);

        public static string Text07() => nameof(Text07);

        public static string Text08() => nameof(Text08);

        public static string Text09() => nameof(Text09);

        public static string Text10() => nameof(Text10);

        public static string Text11() => nameof(Text11);

        public static string Text12() => nameof(Text12);

        public static string Text13() => nameof(Text13);

        public static string Text14() => nameof(Text14);

        public static string Text15() => nameof(Text15);

        public static string Text16() => nameof(Text16);

        public static string Text17() => nameof(Text17);

        public static string Text18() => nameof(Text18);

        public static string Text19() => nameof(Text19);

        public static string Text20() => nameof(Text20);

        public static string Text21() => nameof(Text21);

        public static string Text22() => nameof(Text22);

        public static string Text23() => nameof(Text23);

        /// <summary>
        /// Renaming any of these methods changes the text it returns, because the name and the
        /// value are the same token; a caller that compares or stores the returned text would then
        /// see the new name.
        /// </summary>
        public static string Text24() => nameof(Text24);

        public static string Text25() => nameof(Text25);

        public static string Text26() => nameof(Text26);

        public static string Text27() => nameof(Text27);

        public static string Text28() => nameof(Text28);

        public static string Text29() => nameof(Text29);

        public static string Text30() => nameof(Text30);

        public static string Text31() => nameof(Text31);

        public static string Text32() => nameof(Text32);

        public static string Text33() => nameof(Text33);

        public static string Text34() => nameof(Text34);

        public static string Text35() => nameof(Text35);

        public static string Text36() => nameof(Text36);

        public static string Text37() => nameof(Text37);

        public static string Text38() => nameof(Text38);

        public static string Text39() => nameof(Text39);

        public static string Text40() => nameof(Text40);

        public static string Text41() => nameof(Text41);

        public static string Text42() => nameof(Text42);

        public static string Text43() => nameof(Text43);

        public static string Text44() => nameof(Text44);

        /// <summary>
        /// The last accessor: indices run from 00 to 45 with two digits each, so Text45() returns
        /// "Text45" and there is no Text46.
        /// </summary>
        public static string Text45() => nameof(Text45);
    }
}
