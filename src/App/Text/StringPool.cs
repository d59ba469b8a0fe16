namespace App.Text
{
    /// <summary>
    /// The favourites' hidden strings. Each accessor returns its own name, so keys
    /// stay distinct.
    /// </summary>
    internal static class StringPool
    {
        /// <summary>
        /// Each accessor returns its own name as a constant, so GetLazyString0 returns
        /// "GetLazyString0". The result is never null or empty. Renaming a method changes the key
        /// it yields. The "GetLazyString" prefix differs from StringDecoder's "DecodeString", so
        /// values from the two classes cannot coincide.
        /// </summary>
        public static string GetLazyString0() => nameof(GetLazyString0);
        /// <summary>
        /// Keys stay distinct only under exact comparison. "GetLazyString1" is a prefix of
        /// "GetLazyString10" and "GetLazyString100", so starts-with or prefix matching would treat
        /// them as the same.
        /// </summary>
        public static string GetLazyString1() => nameof(GetLazyString1);
        public static string GetLazyString2() => nameof(GetLazyString2);
        public static string GetLazyString3() => nameof(GetLazyString3);
        public static string GetLazyString4() => nameof(GetLazyString4);
        public static string GetLazyString5() => nameof(GetLazyString5);
        public static string GetLazyString6() => nameof(GetLazyString6);
        public static string GetLazyString7() => nameof(GetLazyString7);
        public static string GetLazyString8() => nameof(GetLazyString8);
        public static string GetLazyString9() => nameof(GetLazyString9);
        public static string GetLazyString10() => nameof(GetLazyString10);
        public static string GetLazyString11() => nameof(GetLazyString11);
        public static string GetLazyString12() => nameof(GetLazyString12);
        public static string GetLazyString13() => nameof(GetLazyString13);
        public static string GetLazyString14() => nameof(GetLazyString14);
        public static string GetLazyString15() => nameof(GetLazyString15);
        public static string GetLazyString16() => nameof(GetLazyString16);
        public static string GetLazyString17() => nameof(GetLazyString17);
        public static string GetLazyString18() => nameof(GetLazyString18);
        public static string GetLazyString19() => nameof(GetLazyString19);
        public static string GetLazyString20() => nameof(GetLazyString20);
        public static string GetLazyString21() => nameof(GetLazyString21);
        public static string GetLazyString22() => nameof(GetLazyString22);
        public static string GetLazyString23() => nameof(GetLazyString23);
        public static string GetLazyString24() => nameof(GetLazyString24);
        public static string GetLazyString25() => nameof(GetLazyString25);
        public static string GetLazyString26() => nameof(GetLazyString26);
        /// <summary>
        /// The numbering jumps from 26 to 33 here. From this point an accessor's index no longer
        /// matches its position in the class, so neither can be derived from the other.
        /// </summary>
        public static string GetLazyString33() => nameof(GetLazyString33);
        public static string GetLazyString34() => nameof(GetLazyString34);
        public static string GetLazyString35() => nameof(GetLazyString35);
        public static string GetLazyString36() => nameof(GetLazyString36);
        public static string GetLazyString37() => nameof(GetLazyString37);
        public static string GetLazyString38() => nameof(GetLazyString38);
        public static string GetLazyString39() => nameof(GetLazyString39);
        /// <summary>
        /// The numbering jumps again, from 39 to 44.
        /// </summary>
        public static string GetLazyString44() => nameof(GetLazyString44);
        public static string GetLazyString45() => nameof(GetLazyString45);
        public static string GetLazyString46() => nameof(GetLazyString46);
        public static string GetLazyString47() => nameof(GetLazyString47);
        public static string GetLazyString48() => nameof(GetLazyString48);
        public static string GetLazyString49() => nameof(GetLazyString49);
        public static string GetLazyString50() => nameof(GetLazyString50);
        public static string GetLazyString51() => nameof(GetLazyString51);
        public static string GetLazyString52() => nameof(GetLazyString52);
        public static string GetLazyString53() => nameof(GetLazyString53);
        public static string GetLazyString54() => nameof(GetLazyString54);
        public static string GetLazyString55() => nameof(GetLazyString55);
        public static string GetLazyString56() => nameof(GetLazyString56);
        public static string GetLazyString57() => nameof(GetLazyString57);
        public static string GetLazyString58() => nameof(GetLazyString58);
        public static string GetLazyString59() => nameof(GetLazyString59);
        public static string GetLazyString60() => nameof(GetLazyString60);
        public static string GetLazyString61() => nameof(GetLazyString61);
        public static string GetLazyString62() => nameof(GetLazyString62);
        public static string GetLazyString63() => nameof(GetLazyString63);
        public static string GetLazyString64() => nameof(GetLazyString64);
        public static string GetLazyString65() => nameof(GetLazyString65);
        public static string GetLazyString66() => nameof(GetLazyString66);
        public static string GetLazyString67() => nameof(GetLazyString67);
        public static string GetLazyString68() => nameof(GetLazyString68);
        public static string GetLazyString69() => nameof(GetLazyString69);
        public static string GetLazyString70() => nameof(GetLazyString70);
        public static string GetLazyString71() => nameof(GetLazyString71);
        public static string GetLazyString72() => nameof(GetLazyString72);
        public static string GetLazyString73() => nameof(GetLazyString73);
        public static string GetLazyString74() => nameof(GetLazyString74);
        public static string GetLazyString75() => nameof(GetLazyString75);
        public static string GetLazyString76() => nameof(GetLazyString76);
        public static string GetLazyString77() => nameof(GetLazyString77);
        public static string GetLazyString78() => nameof(GetLazyString78);
        /// <summary>
        /// The numbering jumps again, from 78 to 83.
        /// </summary>
        public static string GetLazyString83() => nameof(GetLazyString83);
        public static string GetLazyString84() => nameof(GetLazyString84);
        public static string GetLazyString85() => nameof(GetLazyString85);
        public static string GetLazyString86() => nameof(GetLazyString86);
        public static string GetLazyString87() => nameof(GetLazyString87);
        public static string GetLazyString88() => nameof(GetLazyString88);
        public static string GetLazyString89() => nameof(GetLazyString89);
        public static string GetLazyString90() => nameof(GetLazyString90);
        public static string GetLazyString91() => nameof(GetLazyString91);
        public static string GetLazyString92() => nameof(GetLazyString92);
        public static string GetLazyString93() => nameof(GetLazyString93);
        public static string GetLazyString94() => nameof(GetLazyString94);
        public static string GetLazyString95() => nameof(GetLazyString95);
        public static string GetLazyString96() => nameof(GetLazyString96);
        public static string GetLazyString97() => nameof(GetLazyString97);
        public static string GetLazyString98() => nameof(GetLazyString98);
        public static string GetLazyString99() => nameof(GetLazyString99);
        public static string GetLazyString100() => nameof(GetLazyString100);
        public static string GetLazyString101() => nameof(GetLazyString101);
        public static string GetLazyString102() => nameof(GetLazyString102);
        public static string GetLazyString103() => nameof(GetLazyString103);
        public static string GetLazyString104() => nameof(GetLazyString104);
        public static string GetLazyString105() => nameof(GetLazyString105);
        /// <summary>
        /// The highest index is 106, but the gaps leave 93 accessors (27 + 7 + 35 + 24). The count
        /// is therefore not the highest index plus one, and a loop over 0 to 106 would hit numbers
        /// with no accessor.
        /// </summary>
        public static string GetLazyString106() => nameof(GetLazyString106);
    }
}
