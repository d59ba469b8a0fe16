/*
 * Supplies 22 text values from one byte array. The static constructor decodes the whole array in
 * place once. After that, each accessor turns a fixed slice into a UTF-8 string on first use and
 * caches it. The slices are consecutive, with each offset equal to the previous offset plus its
 * length, from 0 up to byte 395, so changing one length shifts every later offset.
 */
namespace ProfilePlugin.Localization
{
    using System.Text;

    internal class StringTable
    {
        /// <summary>
        /// This holds the encoded table until the static constructor runs, and the decoded bytes
        /// after that.
        /// </summary>
        internal static byte[] encodedBytes;
        /// <summary>
        /// Indexed by accessor number; a null slot means that text has not been decoded yet.
        /// </summary>
        internal static string[] cache;

        /// <summary>
        /// Converts length bytes starting at offset and stores the result under index. If two
        /// threads call the same accessor at first use, both may decode and store the same text.
        /// </summary>
        private static string Decode(int index, int offset, int length) {
            string text = Encoding.UTF8.GetString(encodedBytes, offset, length);
            cache[index] = text;
            return text;
        }

        /// <summary>
        /// Each accessor returns the cached string or decodes its own slice. For example, Text01
        /// reads 18 bytes starting at 51, directly after Text00's bytes 0 to 50.
        /// </summary>
        public static string Text00() { return cache[0] ?? Decode(0, 0, 51); }
        public static string Text01() { return cache[1] ?? Decode(1, 51, 18); }
        public static string Text02() { return cache[2] ?? Decode(2, 69, 18); }
        public static string Text03() { return cache[3] ?? Decode(3, 87, 53); }
        public static string Text04() { return cache[4] ?? Decode(4, 140, 43); }
        public static string Text05() { return cache[5] ?? Decode(5, 183, 15); }
        public static string Text06() { return cache[6] ?? Decode(6, 198, 36); }
        public static string Text07() { return cache[7] ?? Decode(7, 234, 39); }
        public static string Text08() { return cache[8] ?? Decode(8, 273, 4); }
        public static string Text09() { return cache[9] ?? Decode(9, 277, 23); }
        public static string Text10() { return cache[10] ?? Decode(10, 300, 1); }
        public static string Text11() { return cache[11] ?? Decode(11, 301, 1); }
        public static string Text12() { return cache[12] ?? Decode(12, 302, 1); }
        public static string Text13() { return cache[13] ?? Decode(13, 303, 1); }
        public static string Text14() { return cache[14] ?? Decode(14, 304, 1); }
        public static string Text15() { return cache[15] ?? Decode(15, 305, 3); }
        public static string Text16() { return cache[16] ?? Decode(16, 308, 2); }
        public static string Text17() { return cache[17] ?? Decode(17, 310, 2); }
        public static string Text18() { return cache[18] ?? Decode(18, 312, 23); }
        public static string Text19() { return cache[19] ?? Decode(19, 335, 24); }
        public static string Text20() { return cache[20] ?? Decode(20, 359, 19); }
        public static string Text21() { return cache[21] ?? Decode(21, 378, 17); }

        /// <summary>
        /// The cache has 22 slots to match Text00 to Text21; any new accessor needs both a larger
        /// cache and a slice after byte 395.
        /// </summary>
        static StringTable() {
            cache = new string[22];
            encodedBytes = new byte[] {
                227, 229, 235, 232, 234, 129, 225, 200, 214, 194, 204, 241, 212, 200, 138, 245, 214, 206, 223, 208,
                208, 204, 146, 254, 199, 192, 196, 222, 219, 250, 209, 193, 235, 231, 218, 230, 234, 223, 254, 226,
                228, 234, 236, 228, 245, 169, 205, 230, 245, 245, 235, 201, 236, 240, 250, 244, 254, 246, 227, 221,
                255, 228, 224, 202, 219, 221, 144, 216, 216, 191, 158, 130, 132, 138, 140, 132, 149, 171, 141, 150,
                142, 164, 203, 203, 134, 204, 206, 180, 188, 176, 177, 181, 216, 186, 145, 129, 171, 167, 152, 187,
                161, 225, 156, 161, 183, 164, 169, 175, 181, 233, 135, 176, 169, 175, 183, 180, 147, 186, 168, 188,
                190, 129, 191, 181, 134, 165, 187, 179, 67, 71, 77, 90, 0, 124, 88, 95, 75, 77, 71, 82,
                101, 82, 87, 81, 85, 86, 104, 75, 81, 89, 85, 81, 87, 112, 66, 84, 87, 67, 93, 90,
                100, 77, 105, 96, 98, 106, 104, 72, 122, 96, 101, 113, 114, 110, 107, 107, 87, 126, 107, 106,
                127, 120, 121, 79, 123, 113, 114, 126, 120, 80, 102, 122, 31, 27, 38, 8, 3, 10, 63, 5,
                13, 20, 53, 18, 3, 21, 52, 23, 21, 29, 17, 21, 27, 12, 48, 20, 1, 7, 34, 24,
                20, 21, 27, 27, 8, 62, 60, 61, 33, 33, 24, 40, 58, 55, 5, 51, 52, 40, 54, 101,
                53, 56, 59, 44, 44, 45, 57, 57, 114, 55, 37, 35, 63, 57, 51, 117, 201, 196, 197, 196,
                207, 193, 200, 141, 199, 219, 197, 194, 211, 211, 205, 202, 212, 244, 218, 220, 208, 254, 201, 201,
                221, 241, 213, 195, 211, 212, 220, 219, 239, 201, 250, 236, 231, 251, 233, 197, 237, 230, 232, 228,
                228, 239, 247, 241, 232, 200, 236, 254, 236, 174, 238, 175, 194, 225, 255, 247, 255, 251, 241, 181,
                136, 158, 129, 133, 138, 138, 158, 205, 145, 151, 129, 147, 146, 130, 128, 181, 136, 148, 158, 144,
                146, 154, 220, 159, 135, 154, 156, 149, 147, 133, 212, 147, 163, 165, 161, 186, 166, 170, 168, 153,
                176, 186, 224, 181, 169, 231, 183, 164, 172, 190, 248, 169, 172, 176, 186, 180, 190, 182, 132, 185,
                179, 247, 164, 167, 69, 77, 65, 69, 75, 15, 95, 76, 84, 70, 68
            };
            // Each byte is XORed with its own index and with 170. The byte cast keeps only the low
            // 8 bits, so index 300 contributes 300 − 256 = 44. XOR undoes itself, so a second pass
            // would restore the encoded bytes; the static constructor runs once, which keeps the
            // decode to a single pass.
            for (int index = 0; index < encodedBytes.Length; index++) {
                encodedBytes[index] = (byte)(encodedBytes[index] ^ index ^ 170);
            }
        }
    }
}
