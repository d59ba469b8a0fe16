/*
 * Holds a fixed table of 677 bytes and hands out 29 strings cut from it. The static constructor
 * transforms the table in place once and stores it in EncodedData, then creates an empty
 * StringCache. Each StringEntryN method returns its own cache slot, or, on the first call, has
 * Decode read its byte range as UTF-8 and fill that slot. The runtime finishes the static
 * constructor before any StringEntryN or Decode body runs, so Decode always reads transformed
 * bytes. Two threads calling the same entry at once may both decode it; each stores an equal
 * string in the same slot.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace WELBETOR.RalreRio.Localization
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class StringTable
    {
        /// <summary>
        /// Every byte is XORed with its own index and with 170 once, when the class is first used.
        /// After this, EncodedData holds the UTF-8 bytes of all entries back to back.
        /// </summary>
        static StringTable()
        {
            // XOR undoes itself, so storing a wanted byte b at index i means writing b ^ (i & 255)
            // ^ 170 here. The literal's length must stay equal to the end of the last entry's
            // range. Changing any value changes only the entry whose range covers that index.
            byte[] array = new byte[]
            {
                227,
                216,
                254,
                192,
                221,
                198,
                206,
                193,
                199,
                234,
                211,
                228,
                222,
                215,
                197,
                203,
                222,
                222,
                220,
                240,
                205,
                246,
                210,
                251,
                211,
                197,
                223,
                195,
                223,
                195,
                209,
                248,
                235,
                255,
                237,
                251,
                231,
                238,
                224,
                254,
                203,
                205,
                195,
                192,
                194,
                169,
                201,
                224,
                238,
                250,
                244,
                201,
                236,
                240,
                178,
                208,
                243,
                231,
                245,
                227,
                255,
                246,
                248,
                230,
                196,
                185,
                141,
                154,
                129,
                154,
                158,
                142,
                135,
                144,
                163,
                128,
                136,
                132,
                129,
                137,
                184,
                142,
                140,
                141,
                145,
                145,
                168,
                152,
                138,
                135,
                189,
                144,
                130,
                146,
                134,
                156,
                171,
                167,
                142,
                166,
                162,
                171,
                169,
                191,
                139,
                160,
                175,
                175,
                139,
                166,
                176,
                160,
                168,
                178,
                185,
                181,
                151,
                188,
                179,
                179,
                159,
                178,
                164,
                180,
                164,
                190,
                181,
                185,
                102,
                66,
                74,
                91,
                79,
                93,
                85,
                100,
                65,
                76,
                78,
                108,
                71,
                83,
                65,
                87,
                83,
                90,
                84,
                105,
                76,
                90,
                74,
                84,
                87,
                68,
                119,
                67,
                89,
                66,
                68,
                125,
                111,
                106,
                108,
                108,
                124,
                66,
                109,
                121,
                103,
                113,
                105,
                96,
                106,
                116,
                67,
                119,
                117,
                110,
                104,
                81,
                123,
                126,
                120,
                120,
                96,
                94,
                113,
                101,
                115,
                101,
                125,
                116,
                6,
                24,
                63,
                0,
                0,
                11,
                3,
                26,
                54,
                10,
                20,
                13,
                3,
                40,
                15,
                39,
                15,
                15,
                12,
                22,
                16,
                43,
                25,
                5,
                6,
                92,
                57,
                63,
                53,
                54,
                48,
                91,
                7,
                46,
                60,
                40,
                34,
                31,
                62,
                34,
                108,
                14,
                33,
                53,
                35,
                53,
                45,
                36,
                54,
                40,
                99,
                58,
                49,
                50,
                44,
                50,
                60,
                54,
                62,
                37,
                121,
                34,
                61,
                122,
                199,
                202,
                220,
                204,
                220,
                198,
                205,
                193,
                209,
                211,
                210,
                196,
                208,
                206,
                193,
                210,
                217,
                212,
                214,
                205,
                204,
                208,
                208,
                147,
                202,
                210,
                221,
                221,
                146,
                250,
                213,
                193,
                239,
                249,
                225,
                232,
                226,
                194,
                237,
                249,
                231,
                241,
                233,
                224,
                234,
                215,
                246,
                224,
                236,
                242,
                253,
                238,
                176,
                248,
                238,
                255,
                208,
                242,
                243,
                250,
                241,
                229,
                251,
                224,
                132,
                143,
                161,
                132,
                143,
                136,
                137,
                195,
                136,
                147,
                135,
                157,
                201,
                174,
                170,
                166,
                187,
                191,
                214,
                180,
                155,
                139,
                157,
                145,
                162,
                129,
                159,
                223,
                187,
                150,
                128,
                144,
                184,
                162,
                169,
                165,
                189,
                244,
                175,
                162,
                175,
                179,
                175,
                175,
                163,
                169,
                176,
                234,
                175,
                178,
                247,
                180,
                191,
                171,
                185,
                175,
                187,
                178,
                188,
                162,
                162,
                165,
                177,
                176,
                92,
                66,
                77,
                94,
                0,
                87,
                77,
                64,
                78,
                101,
                65,
                87,
                73,
                85,
                77,
                81,
                95,
                122,
                91,
                77,
                87,
                73,
                89,
                116,
                95,
                82,
                87,
                84,
                101,
                88,
                65,
                71,
                105,
                110,
                78,
                104,
                120,
                96,
                126,
                100,
                118,
                102,
                73,
                111,
                103,
                100,
                112,
                108,
                108,
                126,
                81,
                116,
                127,
                120,
                121,
                78,
                125,
                102,
                98,
                114,
                115,
                94,
                103,
                83,
                11,
                29,
                7,
                27,
                7,
                27,
                9,
                32,
                13,
                7,
                5,
                36,
                8,
                6,
                6,
                9,
                31,
                31,
                53,
                24,
                10,
                26,
                14,
                20,
                19,
                31,
                3,
                50,
                23,
                3,
                21,
                25,
                37,
                44,
                103,
                0,
                0,
                12,
                13,
                9,
                108,
                14,
                37,
                53,
                39,
                43,
                20,
                55,
                53,
                117,
                21,
                56,
                42,
                58,
                46,
                52,
                51,
                63,
                35,
                106,
                53,
                56,
                57,
                37,
                197,
                197,
                205,
                199,
                218,
                128,
                217,
                196,
                141,
                208,
                197,
                205,
                195,
                196,
                208,
                200,
                219,
                207,
                221,
                203,
                215,
                222,
                208,
                206,
                214,
                218,
                209,
                221,
                217,
                208,
                154,
                205,
                235,
                230,
                228,
                221,
                230,
                234,
                172,
                249,
                227,
                241,
                231,
                228,
                242,
                167,
                233,
                240,
                233,
                239,
                184,
                251,
                251,
                191,
                253,
                189,
                196,
                250,
                227,
                248,
                244,
                254,
                248,
                252,
                158,
                146,
                188,
                129,
                139,
                207,
                152,
                140,
                144,
                132,
                133,
                149,
                198,
                138,
                145,
                150,
                142,
                219,
                154,
                156,
                222,
                158,
                220,
                159,
                157,
                156,
                156,
                165,
                158,
                146,
                212,
                129,
                171,
                185,
                175,
                172,
                186,
                239,
                161,
                184,
                177,
                183,
                224,
                163,
                163,
                231,
                165,
                229,
                147,
                182,
                185,
                190,
                187,
                140,
                179,
                168,
                160,
                176,
                181,
                133,
                190,
                178,
                244,
                163,
                75,
                71,
                93,
                76,
                14,
                66,
                89,
                94,
                86,
                3,
                66,
                68,
                6,
                70,
                4,
                104,
                91,
                79,
                93,
                75,
                87,
                94,
                80,
                122,
                64,
                82,
                64,
                89,
                120,
                88,
                80,
                80,
                94,
                114,
                120,
                108,
                82
            };
            // The loop runs once, over the whole table, before any entry is read. For example,
            // index 300 takes part as 300 & 255 = 44, so that byte is XORed with 44 and with 170.
            for (int i = 0; i < array.Length; i++)
            {
                // The index is cast into the byte, so past index 255 only its low eight bits take
                // part.
                array[i] = (byte)(array[i] ^ i ^ 170);
            }
            // The field is assigned only after the loop has finished, so no reader can see a
            // partly transformed table.
            StringTable.EncodedData = array;
            // One slot for each entry, StringEntry0 to StringEntry28. The size must grow whenever
            // an entry is added.
            StringTable.StringCache = new string[29];
        }

        /// <summary>
        /// Turns a byte range into a string and stores it in the cache slot. Later calls to the
        /// same entry return the cached string without decoding it again.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            // The offset and length are byte counts, not character counts. A range that splits a
            // multi-byte character would decode to replacement characters.
            string value = Encoding.UTF8.GetString(StringTable.EncodedData, offset, length);
            // GetString throws on a range outside the table before this store runs, so a failing
            // entry keeps a null slot and throws again on every call. The index must match the
            // calling method's own slot: any other index fills the wrong slot and leaves the
            // caller's slot null, so the caller decodes on every call.
            StringTable.StringCache[index] = value;
            // The local is returned rather than read back from the slot, so the caller gets the
            // string it decoded even if another thread writes the slot at the same moment.
            return value;
        }

        /// <summary>
        /// Entry 0 covers bytes 0 to 8. The first call decodes and caches it, and every later call
        /// returns that same string object.
        /// </summary>
        public static string StringEntry0()
        {
            // Each entry reads a fixed byte range. The ranges are contiguous: each one starts
            // where the one before it ends. For example, entry 2 covers bytes 19 to 30, and entry
            // 3 starts at 31.
            return StringTable.StringCache[0] ?? StringTable.Decode(0, 0, 9);
        }

        public static string StringEntry1()
        {
            // Entry 1 starts at 9, where entry 0's 9 bytes end, and covers bytes 9 to 18.
            return StringTable.StringCache[1] ?? StringTable.Decode(1, 9, 10);
        }

        public static string StringEntry2()
        {
            return StringTable.StringCache[2] ?? StringTable.Decode(2, 19, 12);
        }

        public static string StringEntry3()
        {
            // Bytes 31 to 39. The next entry therefore starts at 40.
            return StringTable.StringCache[3] ?? StringTable.Decode(3, 31, 9);
        }

        public static string StringEntry4()
        {
            // Bytes 40 to 73, 34 in all. Because the length counts bytes, the decoded string is
            // shorter than 34 characters if the range holds multi-byte characters.
            return StringTable.StringCache[4] ?? StringTable.Decode(4, 40, 34);
        }

        public static string StringEntry5()
        {
            // Bytes 74 to 89. Each method passes its own number three times over: in the cache
            // lookup, as Decode's index, and in its name. All three must agree.
            return StringTable.StringCache[5] ?? StringTable.Decode(5, 74, 16);
        }

        public static string StringEntry6()
        {
            // Bytes 90 to 107.
            return StringTable.StringCache[6] ?? StringTable.Decode(6, 90, 18);
        }

        public static string StringEntry7()
        {
            // Bytes 108 to 119.
            return StringTable.StringCache[7] ?? StringTable.Decode(7, 108, 12);
        }

        public static string StringEntry8()
        {
            // Bytes 120 to 138.
            return StringTable.StringCache[8] ?? StringTable.Decode(8, 120, 19);
        }

        public static string StringEntry9()
        {
            // Bytes 139 to 164.
            return StringTable.StringCache[9] ?? StringTable.Decode(9, 139, 26);
        }

        public static string StringEntry10()
        {
            // Bytes 165 to 184.
            return StringTable.StringCache[10] ?? StringTable.Decode(10, 165, 20);
        }

        public static string StringEntry11()
        {
            // Bytes 185 to 204.
            return StringTable.StringCache[11] ?? StringTable.Decode(11, 185, 20);
        }

        public static string StringEntry12()
        {
            // Bytes 205 to 216.
            return StringTable.StringCache[12] ?? StringTable.Decode(12, 205, 12);
        }

        public static string StringEntry13()
        {
            // Bytes 217 to 283, the longest range. It crosses index 256, so its bytes up to 255
            // were XORed with 217 to 255, and its bytes from 256 on with 0 to 27 again.
            return StringTable.StringCache[13] ?? StringTable.Decode(13, 217, 67);
        }

        public static string StringEntry14()
        {
            // Bytes 284 to 292. All of them lie past index 255, so they were XORed with the low
            // bits 28 to 36.
            return StringTable.StringCache[14] ?? StringTable.Decode(14, 284, 9);
        }

        public static string StringEntry15()
        {
            // Bytes 293 to 311.
            return StringTable.StringCache[15] ?? StringTable.Decode(15, 293, 19);
        }

        public static string StringEntry16()
        {
            // Bytes 312 to 330.
            return StringTable.StringCache[16] ?? StringTable.Decode(16, 312, 19);
        }

        public static string StringEntry17()
        {
            // A single byte at 331. One byte forms a whole UTF-8 character only when its value is
            // below 128. Otherwise it decodes to a replacement character, so the result has one
            // character either way.
            return StringTable.StringCache[17] ?? StringTable.Decode(17, 331, 1);
        }

        public static string StringEntry18()
        {
            // Bytes 332 to 392, 61 in all. They were XORed with low bits 76 to 136.
            return StringTable.StringCache[18] ?? StringTable.Decode(18, 332, 61);
        }

        public static string StringEntry19()
        {
            // Bytes 393 to 417.
            return StringTable.StringCache[19] ?? StringTable.Decode(19, 393, 25);
        }

        public static string StringEntry20()
        {
            // Bytes 418 to 444.
            return StringTable.StringCache[20] ?? StringTable.Decode(20, 418, 27);
        }

        public static string StringEntry21()
        {
            // Bytes 445 to 465.
            return StringTable.StringCache[21] ?? StringTable.Decode(21, 445, 21);
        }

        public static string StringEntry22()
        {
            // Bytes 466 to 481.
            return StringTable.StringCache[22] ?? StringTable.Decode(22, 466, 16);
        }

        public static string StringEntry23()
        {
            // Bytes 482 to 546. The range crosses index 512, so the index bits used wrap from 255
            // back to 0 inside this entry.
            return StringTable.StringCache[23] ?? StringTable.Decode(23, 482, 65);
        }

        public static string StringEntry24()
        {
            // Bytes 547 to 577.
            return StringTable.StringCache[24] ?? StringTable.Decode(24, 547, 31);
        }

        public static string StringEntry25()
        {
            // Bytes 578 to 602.
            return StringTable.StringCache[25] ?? StringTable.Decode(25, 578, 25);
        }

        public static string StringEntry26()
        {
            // Bytes 603 to 634.
            return StringTable.StringCache[26] ?? StringTable.Decode(26, 603, 32);
        }

        public static string StringEntry27()
        {
            // Bytes 635 to 675, ending just before the last entry's single byte.
            return StringTable.StringCache[27] ?? StringTable.Decode(27, 635, 41);
        }

        /// <summary>
        /// Entry 28 uses slot 28, the last of the 29 slots, so a new entry needs both a new slot
        /// and bytes appended to the table. The 29 range lengths add up to exactly 677.
        /// </summary>
        public static string StringEntry28()
        {
            // The last range ends at byte 677, the full length of the table. Adding a new entry
            // therefore needs more bytes appended to the table.
            return StringTable.StringCache[28] ?? StringTable.Decode(28, 676, 1);
        }

        /// <summary>
        /// Set only by the static constructor, after the bytes are transformed.
        /// </summary>
        internal static byte[] EncodedData;

        /// <summary>
        /// A null slot means the entry has not been decoded yet.
        /// </summary>
        internal static string[] StringCache;
    }
}
