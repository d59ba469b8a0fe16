using System.Runtime.InteropServices;

namespace x

{
    /// <summary>
    /// Holds the plugin's texts as one UTF-8 byte block. Each text is decoded once, when first
    /// asked for, and then served from TextCache.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringResources
    {
        /// <summary>
        /// Holds all texts back to back. Each getter knows its own slice: the next offset always
        /// equals the previous offset plus its length, ending at 1201 + 38 = 1239.
        /// </summary>
        internal static byte[] EncodedData;
        /// <summary>
        /// One slot per getter, indexed 0 to 46. A null slot means the text has not been decoded
        /// yet.
        /// </summary>
        internal static string[] TextCache;

        /// <summary>
        /// Decodes one slice and stores it in the cache, so later calls skip decoding. The bytes
        /// are read as already unmasked, so this relies on the static constructor having run. Calls
        /// from several threads at once may each decode, but every one writes an equal string to
        /// the same slot. An offset or length beyond the block makes GetString throw.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            string format = System.Text.Encoding.UTF8.GetString(StringResources.EncodedData, offset, length);
            StringResources.TextCache[index] = format;
            return format;
        }

        /// <summary>
        /// Every getter follows this pattern: the cache slot if filled, otherwise decode (index,
        /// offset, length). A new text needs a new cache slot, a larger TextCache, and its bytes
        /// appended at offset 1239.
        /// </summary>
        public static string GetText0() => StringResources.TextCache[0] ?? StringResources.Decode(0, 0, 47);

        public static string GetText1() => StringResources.TextCache[1] ?? StringResources.Decode(1, 47, 20);

        public static string GetText2() => StringResources.TextCache[2] ?? StringResources.Decode(2, 67, 40);

        public static string GetText3() => StringResources.TextCache[3] ?? StringResources.Decode(3, 107, 23);

        public static string GetText4() => StringResources.TextCache[4] ?? StringResources.Decode(4, 130, 44);

        public static string GetText5() => StringResources.TextCache[5] ?? StringResources.Decode(5, 174, 26);

        public static string GetText6() => StringResources.TextCache[6] ?? StringResources.Decode(6, 200, 25);

        public static string GetText7() => StringResources.TextCache[7] ?? StringResources.Decode(7, 225, 20);

        public static string GetText8() => StringResources.TextCache[8] ?? StringResources.Decode(8, 245, 30);

        public static string GetText9() => StringResources.TextCache[9] ?? StringResources.Decode(9, 275, 19);

        public static string GetText10() => StringResources.TextCache[10] ?? StringResources.Decode(10, 294, 22);

        public static string GetText11() => StringResources.TextCache[11] ?? StringResources.Decode(11, 316, 16);

        public static string GetText12() => StringResources.TextCache[12] ?? StringResources.Decode(12, 332, 19);

        public static string GetText13() => StringResources.TextCache[13] ?? StringResources.Decode(13, 351, 14);

        public static string GetText14() => StringResources.TextCache[14] ?? StringResources.Decode(14, 365, 23);

        public static string GetText15() => StringResources.TextCache[15] ?? StringResources.Decode(15, 388, 45);

        public static string GetText16() => StringResources.TextCache[16] ?? StringResources.Decode(16, 433, 17);

        public static string GetText17() => StringResources.TextCache[17] ?? StringResources.Decode(17, 450, 30);

        public static string GetText18() => StringResources.TextCache[18] ?? StringResources.Decode(18, 480, 30);

        public static string GetText19() => StringResources.TextCache[19] ?? StringResources.Decode(19, 510, 23);

        public static string GetText20() => StringResources.TextCache[20] ?? StringResources.Decode(20, 533, 34);

        public static string GetText21() => StringResources.TextCache[21] ?? StringResources.Decode(21, 567, 29);

        public static string GetText22() => StringResources.TextCache[22] ?? StringResources.Decode(22, 596, 31);

        public static string GetText23() => StringResources.TextCache[23] ?? StringResources.Decode(23, 627, 29);

        public static string GetText24() => StringResources.TextCache[24] ?? StringResources.Decode(24, 656, 29);

        public static string GetText25() => StringResources.TextCache[25] ?? StringResources.Decode(25, 685, 29);

        public static string GetText26() => StringResources.TextCache[26] ?? StringResources.Decode(26, 714, 32);

        public static string GetText27() => StringResources.TextCache[27] ?? StringResources.Decode(27, 746, 25);

        public static string GetText28() => StringResources.TextCache[28] ?? StringResources.Decode(28, 771, 29);

        public static string GetText29() => StringResources.TextCache[29] ?? StringResources.Decode(29, 800, 22);

        public static string GetText30() => StringResources.TextCache[30] ?? StringResources.Decode(30, 822, 25);

        public static string GetText31() => StringResources.TextCache[31] ?? StringResources.Decode(31, 847, 25);

        public static string GetText32() => StringResources.TextCache[32] ?? StringResources.Decode(32, 872, 5);

        public static string GetText33() => StringResources.TextCache[33] ?? StringResources.Decode(33, 877, 89);

        public static string GetText34() => StringResources.TextCache[34] ?? StringResources.Decode(34, 966, 9);

        public static string GetText35() => StringResources.TextCache[35] ?? StringResources.Decode(35, 975, 23);

        /// <summary>
        /// This slice has length zero, so it always decodes to an empty string. That string is not
        /// null, so later calls return it from the cache. Its offset 998 is shared with the next
        /// text and moves no bytes.
        /// </summary>
        public static string GetText36() => StringResources.TextCache[36] ?? StringResources.Decode(36, 998, 0);

        public static string GetText37() => StringResources.TextCache[37] ?? StringResources.Decode(37, 998, 17);

        public static string GetText38() => StringResources.TextCache[38] ?? StringResources.Decode(38, 1015, 36);

        public static string GetText39() => StringResources.TextCache[39] ?? StringResources.Decode(39, 1051, 15);

        public static string GetText40() => StringResources.TextCache[40] ?? StringResources.Decode(40, 1066, 28);

        public static string GetText41() => StringResources.TextCache[41] ?? StringResources.Decode(41, 1094, 10);

        public static string GetText42() => StringResources.TextCache[42] ?? StringResources.Decode(42, 1104, 29);

        public static string GetText43() => StringResources.TextCache[43] ?? StringResources.Decode(43, 1133, 36);

        public static string GetText44() => StringResources.TextCache[44] ?? StringResources.Decode(44, 1169, 22);

        public static string GetText45() => StringResources.TextCache[45] ?? StringResources.Decode(45, 1191, 10);

        public static string GetText46() => StringResources.TextCache[46] ?? StringResources.Decode(46, 1201, 38);

        /// <summary>
        /// Runs once before any getter, so the cache is sized and the bytes are unmasked before the
        /// first decode.
        /// </summary>
        static StringResources()
        {
            // Must equal the number of getters. A smaller array makes the higher getters throw
            // IndexOutOfRangeException.
            StringResources.TextCache = new string[47];
            // Size must equal the end of the last slice (1239). The bytes are stored masked and
            // unmasked by the loop below. Changing a single byte changes only the text whose slice
            // contains it.
            StringResources.EncodedData = new byte[1239]
            {
        227, 229, 235, 232, 234, 129, 225, 200, 214, 194, 204, 241, 212, 200, 138, 245,
        214, 206, 223, 208, 208, 204, 146, 255, 215, 210, 221, 194, 152, 228, 192, 199,
        235, 226, 239, 225, 250, 161, 222, 232, 241, 236, 245, 243, 229, 226, 247, 196,
        232, 254, 249, 202, 251, 243, 249, 254, 230, 250, 255, 255, 194, 248, 251, 249,
        158, 130, 152, 170, 134, 142, 130, 138, 135, 174, 133, 149, 135, 139, 182, 138,
        158, 171, 138, 150, 152, 150, 144, 152, 177, 156, 158, 133, 147, 143, 128, 184,
        175, 165, 189, 128, 186, 170, 161, 153, 167, 187, 180, 130, 174, 166, 170, 162,
        191, 139, 170, 182, 184, 182, 176, 184, 144, 166, 164, 165, 185, 185, 128, 176,
        82, 95, 107, 91, 75, 78, 88, 72, 108, 70, 87, 108, 67, 83, 69, 73,
        104, 84, 92, 105, 76, 80, 76, 88, 64, 71, 89, 84, 69, 96, 93, 91,
        110, 100, 127, 74, 111, 127, 120, 100, 109, 109, 84, 100, 126, 115, 64, 108,
        119, 126, 118, 106, 119, 112, 114, 110, 85, 97, 127, 100, 102, 84, 123, 123,
        30, 25, 7, 5, 58, 10, 20, 25, 38, 12, 46, 14, 18, 52, 12, 10,
        13, 53, 23, 13, 27, 62, 27, 28, 27, 29, 61, 20, 5, 4, 21, 18,
        47, 14, 44, 46, 43, 28, 41, 33, 39, 32, 52, 40, 41, 41, 16, 42,
        53, 55, 44, 48, 46, 19, 63, 46, 29, 33, 57, 52, 56, 35, 53, 33,
        195, 196, 198, 250, 203, 195, 201, 206, 214, 202, 207, 207, 242, 200, 203, 201,
        206, 210, 200, 245, 221, 204, 239, 216, 222, 214, 211, 197, 223, 216, 218, 225,
        229, 228, 228, 253, 231, 255, 192, 232, 236, 228, 232, 245, 207, 233, 244, 240,
        238, 223, 253, 234, 253, 237, 245, 237, 230, 250, 255, 255, 218, 242, 250, 242,
        158, 131, 161, 135, 158, 154, 152, 161, 131, 129, 133, 141, 171, 134, 144, 128,
        136, 146, 153, 149, 141, 189, 137, 137, 134, 156, 158, 165, 147, 143, 128, 184,
        165, 185, 173, 139, 187, 187, 184, 162, 172, 151, 165, 185, 178, 151, 171, 172,
        180, 175, 235, 157, 141, 186, 176, 184, 177, 167, 185, 190, 184, 131, 187, 186,
        70, 95, 65, 89, 126, 64, 95, 68, 86, 74, 79, 79, 103, 73, 64, 97,
        83, 86, 93, 87, 77, 86, 83, 83, 65, 112, 95, 95, 66, 69, 91, 89,
        93, 98, 102, 109, 97, 120, 79, 108, 114, 119, 105, 110, 104, 83, 97, 125,
        110, 75, 106, 118, 120, 118, 112, 120, 69, 122, 126, 117, 121, 96, 64, 112,
        18, 31, 58, 6, 10, 56, 5, 25, 10, 12, 21, 21, 52, 8, 17, 11,
        30, 56, 13, 13, 17, 10, 8, 56, 10, 16, 21, 1, 2, 30, 27, 27,
        25, 46, 36, 44, 45, 59, 9, 35, 38, 19, 47, 40, 40, 51, 5, 48,
        46, 52, 53, 60, 48, 42, 21, 41, 55, 62, 4, 52, 46, 35, 7, 48,
        198, 206, 203, 221, 235, 193, 200, 253, 205, 202, 206, 213, 234, 198, 198, 192,
        214, 239, 221, 193, 202, 236, 217, 209, 215, 208, 196, 248, 216, 196, 209, 199,
        254, 219, 231, 224, 224, 251, 255, 202, 240, 236, 245, 241, 197, 232, 234, 241,
        232, 244, 244, 205, 251, 231, 232, 206, 247, 255, 245, 242, 226, 216, 230, 252,
        143, 133, 156, 136, 154, 134, 131, 131, 163, 150, 148, 142, 171, 130, 138, 144,
        174, 158, 128, 141, 173, 154, 144, 152, 145, 135, 191, 131, 159, 146, 154, 129,
        171, 191, 161, 166, 160, 159, 160, 172, 172, 166, 140, 160, 164, 162, 168, 145,
        191, 163, 172, 138, 187, 179, 185, 190, 166, 129, 191, 165, 183, 163, 189, 186,
        68, 105, 81, 113, 111, 90, 88, 66, 111, 70, 78, 84, 114, 66, 92, 81,
        105, 94, 84, 92, 93, 75, 110, 82, 70, 82, 68, 88, 89, 89, 118, 76,
        83, 74, 125, 125, 97, 66, 105, 99, 119, 87, 101, 121, 114, 84, 97, 105,
        127, 120, 108, 75, 113, 107, 125, 105, 123, 124, 126, 83, 111, 77, 85, 96,
        30, 4, 37, 12, 0, 26, 56, 8, 26, 23, 51, 4, 10, 2, 7, 17,
        41, 15, 25, 11, 10, 47, 19, 20, 28, 7, 49, 4, 2, 24, 25, 16,
        36, 62, 1, 61, 43, 34, 24, 40, 58, 55, 19, 36, 42, 34, 39, 49,
        9, 47, 57, 43, 42, 15, 51, 52, 60, 39, 28, 48, 52, 50, 56, 1,
        207, 211, 220, 253, 220, 206, 194, 222, 196, 204, 210, 204, 199, 211, 205, 202,
        212, 253, 215, 203, 211, 252, 221, 205, 198, 218, 223, 223, 226, 210, 204, 193,
        220, 238, 250, 253, 235, 247, 223, 232, 238, 230, 227, 245, 239, 232, 234, 209,
        245, 244, 244, 237, 247, 239, 203, 242, 224, 248, 224, 253, 247, 249, 241, 198,
        143, 135, 141, 138, 154, 134, 131, 131, 182, 140, 143, 141, 146, 142, 148, 182,
        142, 154, 154, 217, 150, 158, 136, 221, 153, 150, 153, 159, 214, 178, 157, 155,
        172, 8, 116, 174, 171, 131, 135, 158, 236, 160, 180, 174, 180, 162, 254, 153,
        133, 172, 183, 171, 181, 131, 235, 233, 142, 160, 140, 226, 146, 136, 130, 228,
        31, 119, 96, 76, 66, 95, 73, 95, 100, 86, 78, 66, 82, 78, 75, 75,
        73, 103, 112, 92, 82, 79, 89, 79, 116, 70, 94, 82, 66, 94, 91, 91,
        121, 87, 69, 104, 96, 102, 124, 120, 110, 98, 116, 110, 116, 116, 88, 72,
        127, 111, 121, 117, 114, 77, 115, 121, 95, 114, 126, 120, 102, 98, 120, 116,
        30, 4, 26, 71, 13, 28, 25, 29, 6, 2, 20, 4, 36, 8, 28, 16,
        10, 31, 25, 13, 27, 51, 25, 19, 21, 7, 24, 60, 23, 25, 29, 5,
        63, 39, 41, 61, 33, 61, 31, 57, 48, 34, 41, 38, 46, 51, 9, 32,
        46, 58, 52, 11, 49, 59, 47, 108, 98, 54, 98, 55, 101, 50, 53, 120,
        152, 146, 201, 154, 131, 150, 153, 153, 147, 142, 152, 147, 146, 198, 137, 156,
        217, 221, 220, 141, 220, 221, 132, 140, 139, 133, 134, 128, 152, 135, 132, 134,
        189, 171, 160, 218, 188, 188, 185, 199, 208, 170, 195, 233, 231, 233, 227, 224,
        200, 244, 252, 201, 236, 240, 250, 244, 254, 246, 211, 254, 251, 250, 245, 251,
        142, 184, 156, 136, 154, 138, 191, 185, 163, 161, 176, 179, 169, 161, 173, 169,
        191, 137, 138, 150, 140, 223, 147, 158, 145, 134, 130, 131, 147, 147, 212, 145,
        191, 185, 161, 167, 169, 239, 169, 181, 171, 183, 169, 175, 161, 130, 182, 183,
        181, 169, 248, 182, 189, 188, 169, 175, 160, 182, 180, 241, 178, 162, 166, 188,
        68, 76, 8, 75, 75, 78, 65, 13, 75, 77, 83, 68, 84, 83, 77, 74,
        84, 114, 86, 74, 91, 77, 72, 127, 87, 82, 93, 114, 89, 90, 89, 84,
        100, 111, 91, 125, 111, 123, 105, 79, 103, 98, 109, 77, 99, 105, 99, 113,
        114, 94, 106, 107, 113, 109, 60, 114, 113, 112, 101, 99, 100, 114, 112, 53,
        14, 30, 26, 0, 0, 8, 76, 2, 0, 9, 5, 2, 18, 71, 23, 0,
        22, 30, 27, 13, 23, 16, 18
            };
            // Unmasks each byte in place by XOR with its own index and then with 170. XOR is
            // applied before the cast, so only the index's low 8 bits matter. Example: at index
            // 300, whose low byte is 44, the stored byte is XORed with 44 and then with 170. The
            // same step masks plain bytes, so new data must be masked with its final index. This
            // loop must run only once, because a second pass masks the bytes again.
            for (int index = 0; index < StringResources.EncodedData.Length; ++index)
                StringResources.EncodedData[index] = (byte)(StringResources.EncodedData[index] ^ index ^ 170);
        }
    }
}
