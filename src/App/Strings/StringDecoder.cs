namespace App.Strings
{
    /// <summary>
    /// The placer's hidden log and error texts. Each accessor returns its own name.
    /// </summary>
    internal static class StringDecoder
    {
        /// <summary>
        /// nameof is a compile-time constant, so each accessor returns a fixed, non-empty string
        /// equal to its method name. For example, DecodeString0 returns "DecodeString0". Renaming a
        /// method changes the text it returns.
        /// </summary>
        public static string DecodeString0() => nameof(DecodeString0);

        /// <summary>
        /// The results are distinct because method names within one class are. "DecodeString1" is a
        /// prefix of "DecodeString10" through "DecodeString19", so only exact comparison tells
        /// these apart.
        /// </summary>
        public static string DecodeString1() => nameof(DecodeString1);

        public static string DecodeString2() => nameof(DecodeString2);

        public static string DecodeString3() => nameof(DecodeString3);

        public static string DecodeString4() => nameof(DecodeString4);

        public static string DecodeString5() => nameof(DecodeString5);

        public static string DecodeString6() => nameof(DecodeString6);

        public static string DecodeString7() => nameof(DecodeString7);

        public static string DecodeString8() => nameof(DecodeString8);

        public static string DecodeString9() => nameof(DecodeString9);

        public static string DecodeString10() => nameof(DecodeString10);

        public static string DecodeString11() => nameof(DecodeString11);

        public static string DecodeString12() => nameof(DecodeString12);

        public static string DecodeString13() => nameof(DecodeString13);

        public static string DecodeString14() => nameof(DecodeString14);

        public static string DecodeString15() => nameof(DecodeString15);

        public static string DecodeString16() => nameof(DecodeString16);

        public static string DecodeString17() => nameof(DecodeString17);

        public static string DecodeString18() => nameof(DecodeString18);

        public static string DecodeString19() => nameof(DecodeString19);

        public static string DecodeString20() => nameof(DecodeString20);

        public static string DecodeString21() => nameof(DecodeString21);

        public static string DecodeString22() => nameof(DecodeString22);

        public static string DecodeString23() => nameof(DecodeString23);

        public static string DecodeString24() => nameof(DecodeString24);

        public static string DecodeString25() => nameof(DecodeString25);

        public static string DecodeString26() => nameof(DecodeString26);

        public static string DecodeString27() => nameof(DecodeString27);

        public static string DecodeString28() => nameof(DecodeString28);

        public static string DecodeString29() => nameof(DecodeString29);

        public static string DecodeString30() => nameof(DecodeString30);

        public static string DecodeString31() => nameof(DecodeString31);

        public static string DecodeString32() => nameof(DecodeString32);

        public static string DecodeString33() => nameof(DecodeString33);

        public static string DecodeString34() => nameof(DecodeString34);

        public static string DecodeString35() => nameof(DecodeString35);

        public static string DecodeString36() => nameof(DecodeString36);

        public static string DecodeString37() => nameof(DecodeString37);

        public static string DecodeString38() => nameof(DecodeString38);

        public static string DecodeString39() => nameof(DecodeString39);

        public static string DecodeString40() => nameof(DecodeString40);

        public static string DecodeString41() => nameof(DecodeString41);

        public static string DecodeString42() => nameof(DecodeString42);

        public static string DecodeString43() => nameof(DecodeString43);

        /// <summary>
        /// Indices run without gaps from 0 to 44, giving 45 accessors. The index in a name
        /// therefore matches the accessor's position in this class.
        /// </summary>
        public static string DecodeString44() => nameof(DecodeString44);
    }
}
