/*
 * Returns fixed string keys for resource lookups and has no state, so the calls are independent
 * and may run in any order. Most accessors return their own method name through nameof.
 * GetString71 through GetString75 instead return a Guid string derived from their name by
 * NameGuid. StringResources uses GetString15 as its ResourceManager base name and GetString16
 * through GetString25 as the keys read by TextOne through TextTen.
 */
namespace App.Options.Strings
{
    /// <summary>
    /// 013's own table of hidden strings (050 owns App.Strings.StringTable): each accessor returns its own
    /// name, so keys stay distinct.
    /// </summary>
    internal static class StringTable
    {
        /// <summary>
        /// nameof turns the method's identifier into a compile-time constant, so GetString0 returns
        /// the text GetString0. Renaming any of these methods changes the key it returns and breaks
        /// every lookup that relies on that key.
        /// </summary>
        public static string GetString0() => nameof(GetString0);
        public static string GetString1() => nameof(GetString1);
        public static string GetString2() => nameof(GetString2);
        public static string GetString3() => nameof(GetString3);
        public static string GetString4() => nameof(GetString4);
        public static string GetString5() => nameof(GetString5);
        public static string GetString6() => nameof(GetString6);
        public static string GetString7() => nameof(GetString7);
        public static string GetString8() => nameof(GetString8);
        public static string GetString9() => nameof(GetString9);
        public static string GetString10() => nameof(GetString10);
        public static string GetString11() => nameof(GetString11);
        public static string GetString12() => nameof(GetString12);
        public static string GetString13() => nameof(GetString13);
        public static string GetString14() => nameof(GetString14);
        /// <summary>
        /// StringResources passes this result as the ResourceManager base name, so it must match
        /// the name of a resource set embedded in the same assembly as StringResources.
        /// </summary>
        public static string GetString15() => nameof(GetString15);
        /// <summary>
        /// This accessor and the nine after it supply the keys that StringResources reads for
        /// TextOne through TextTen, in that order, ending with GetString25 for TextTen.
        /// </summary>
        public static string GetString16() => nameof(GetString16);
        public static string GetString17() => nameof(GetString17);
        public static string GetString18() => nameof(GetString18);
        public static string GetString19() => nameof(GetString19);
        public static string GetString20() => nameof(GetString20);
        public static string GetString21() => nameof(GetString21);
        public static string GetString22() => nameof(GetString22);
        public static string GetString23() => nameof(GetString23);
        public static string GetString24() => nameof(GetString24);
        public static string GetString25() => nameof(GetString25);
        public static string GetString26() => nameof(GetString26);
        public static string GetString27() => nameof(GetString27);
        public static string GetString28() => nameof(GetString28);
        public static string GetString29() => nameof(GetString29);
        public static string GetString30() => nameof(GetString30);
        public static string GetString31() => nameof(GetString31);
        public static string GetString32() => nameof(GetString32);
        public static string GetString33() => nameof(GetString33);
        public static string GetString34() => nameof(GetString34);
        public static string GetString35() => nameof(GetString35);
        public static string GetString36() => nameof(GetString36);
        public static string GetString37() => nameof(GetString37);
        public static string GetString38() => nameof(GetString38);
        public static string GetString39() => nameof(GetString39);
        public static string GetString40() => nameof(GetString40);
        public static string GetString41() => nameof(GetString41);
        public static string GetString42() => nameof(GetString42);
        public static string GetString43() => nameof(GetString43);
        public static string GetString44() => nameof(GetString44);
        public static string GetString45() => nameof(GetString45);
        public static string GetString46() => nameof(GetString46);
        public static string GetString47() => nameof(GetString47);
        public static string GetString48() => nameof(GetString48);
        public static string GetString49() => nameof(GetString49);
        public static string GetString50() => nameof(GetString50);
        public static string GetString51() => nameof(GetString51);
        public static string GetString52() => nameof(GetString52);
        public static string GetString53() => nameof(GetString53);
        public static string GetString54() => nameof(GetString54);
        public static string GetString55() => nameof(GetString55);
        public static string GetString56() => nameof(GetString56);
        public static string GetString57() => nameof(GetString57);
        public static string GetString58() => nameof(GetString58);
        public static string GetString59() => nameof(GetString59);
        public static string GetString60() => nameof(GetString60);
        public static string GetString61() => nameof(GetString61);
        public static string GetString62() => nameof(GetString62);
        public static string GetString63() => nameof(GetString63);
        /// <summary>
        /// These five accessors return a hashed form of their name rather than the name itself, so
        /// each result is a 36-character Guid string and not text such as GetString71. Code that
        /// compares their result with a plain name will not find a match.
        /// </summary>
        public static string GetString71() => NameGuid(nameof(GetString71));
        public static string GetString72() => NameGuid(nameof(GetString72));
        public static string GetString73() => NameGuid(nameof(GetString73));
        public static string GetString74() => NameGuid(nameof(GetString74));
        public static string GetString75() => NameGuid(nameof(GetString75));
        /// <summary>
        /// From here on, each accessor again returns its own name through nameof, as the accessors
        /// before GetString71 do.
        /// </summary>
        public static string GetString76() => nameof(GetString76);
        public static string GetString78() => nameof(GetString78);
        public static string GetString79() => nameof(GetString79);
        public static string GetString80() => nameof(GetString80);
        public static string GetString101() => nameof(GetString101);
        public static string GetString103() => nameof(GetString103);
        public static string GetString104() => nameof(GetString104);
        public static string GetString105() => nameof(GetString105);
        public static string GetString106() => nameof(GetString106);
        public static string GetString107() => nameof(GetString107);
        public static string GetString108() => nameof(GetString108);
        public static string GetString109() => nameof(GetString109);
        public static string GetString110() => nameof(GetString110);
        public static string GetString111() => nameof(GetString111);
        public static string GetString112() => nameof(GetString112);
        public static string GetString113() => nameof(GetString113);
        public static string GetString114() => nameof(GetString114);
        public static string GetString115() => nameof(GetString115);
        public static string GetString116() => nameof(GetString116);
        public static string GetString117() => nameof(GetString117);
        public static string GetString118() => nameof(GetString118);
        public static string GetString119() => nameof(GetString119);
        public static string GetString120() => nameof(GetString120);
        public static string GetString121() => nameof(GetString121);
        public static string GetString122() => nameof(GetString122);
        public static string GetString123() => nameof(GetString123);
        public static string GetString124() => nameof(GetString124);
        public static string GetString125() => nameof(GetString125);
        public static string GetString126() => nameof(GetString126);
        public static string GetString127() => nameof(GetString127);

        /// <summary>A Guid made from an accessor's name, for the accessors the code parses as Guids (the automenu's icons), as 042's are.</summary>
        private static string NameGuid(string name)
        {
            // MD5 yields 16 bytes, which is exactly the length the Guid byte-array constructor
            // requires, so no padding or trimming is needed. The Guid reads its first three groups
            // in little-endian order, so the printed text does not show the hash hex in sequence.
            // The same name gives the same Guid on every call and every run. Each call creates its
            // own MD5 instance and the using block disposes it, so no hasher is shared between
            // calls.
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return new System.Guid(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(name))).ToString();
        }
    }
}
