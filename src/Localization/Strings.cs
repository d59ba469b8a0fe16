/*
 * Provides localized texts by lazily decoding slices of one byte array. The static constructor
 * unmasks the whole array once, in place, before any TextN method runs. Each TextN then returns
 * its cached string or decodes its fixed slice as UTF-8 and stores it in the cache.
 */
using System.Text;

namespace Localization
{
    internal static class Strings
    {
        /// <summary>
        /// Holds the masked bytes until the static constructor rewrites them. From then on it holds
        /// the plain UTF-8 bytes that all texts are cut from.
        /// </summary>
        internal static byte[] encodedBytes;
        /// <summary>
        /// There is one slot per TextN accessor (14 in total). A null slot means the text has not
        /// been decoded yet.
        /// </summary>
        internal static string[] cache;

        /// <summary>
        /// Decodes length bytes starting at offset and stores the result under index, so later
        /// calls for that index skip decoding.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            string text = Encoding.UTF8.GetString(encodedBytes, offset, length);
            cache[index] = text;
            return text;
        }

        /// <summary>
        /// The slices lie end to end, each offset being the previous offset plus its length: for
        /// example 0 + 26 gives 26, and 26 + 44 gives 70.
        /// </summary>
        public static string Text0() { return cache[0] ?? Decode(0, 0, 26); }
        /// <summary>
        /// A zero length decodes to an empty string. That string is non-null, so it is cached like
        /// any other text.
        /// </summary>
        public static string Text1() { return cache[1] ?? Decode(1, 26, 0); }
        public static string Text2() { return cache[2] ?? Decode(2, 26, 44); }
        public static string Text3() { return cache[3] ?? Decode(3, 70, 23); }
        public static string Text4() { return cache[4] ?? Decode(4, 93, 57); }
        public static string Text5() { return cache[5] ?? Decode(5, 150, 55); }
        public static string Text6() { return cache[6] ?? Decode(6, 205, 47); }
        public static string Text7() { return cache[7] ?? Decode(7, 252, 45); }
        public static string Text8() { return cache[8] ?? Decode(8, 297, 61); }
        public static string Text9() { return cache[9] ?? Decode(9, 358, 59); }
        public static string Text10() { return cache[10] ?? Decode(10, 417, 35); }
        public static string Text11() { return cache[11] ?? Decode(11, 452, 18); }
        public static string Text12() { return cache[12] ?? Decode(12, 470, 33); }
        public static string Text13() { return cache[13] ?? Decode(13, 503, 47); }

        /// <summary>
        /// Allocates the cache and unmasks the bytes. The runtime runs this before the first access
        /// to any member of the class, so Decode never sees masked data.
        /// </summary>
        static Strings()
        {
            cache = new string[14];
            encodedBytes = new byte[]
            {
                254, 217, 209, 137, 218, 192, 140, 207, 215, 202, 204, 197, 134, 212, 208, 215, 219, 210, 223, 209, 202, 159, 222, 216, 211, 222,
                245, 195, 196, 216, 198, 149, 229, 232, 235, 252, 252, 253, 233, 233, 162, 231, 245, 243, 239, 233, 227, 165, 233, 239, 234, 248,
                247, 248, 244, 233, 178, 241, 245, 240, 251, 183, 246, 224, 131, 135, 140, 128, 128, 136, 184, 133, 135, 195, 147, 149, 148, 134,
                141, 130, 146, 143, 216, 155, 155, 158, 145, 221, 144, 134, 153, 157, 130, 163, 134, 140, 234, 191, 167, 233, 173, 189, 169, 172,
                182, 166, 224, 163, 163, 169, 160, 160, 190, 251, 181, 188, 170, 190, 176, 253, 160, 188, 180, 241, 163, 164, 189, 187, 77, 11,
                71, 71, 75, 15, 92, 66, 75, 77, 84, 1, 71, 73, 64, 5, 72, 90, 92, 80, 75, 76, 104, 85, 87, 19, 82, 84, 88, 83, 81, 81, 42, 102,
                109, 125, 111, 99, 44, 127, 109, 103, 32, 116, 117, 110, 106, 98, 58, 116, 118, 124, 62, 111, 115, 116, 124, 103, 48, 112, 120,
                115, 52, 103, 11, 15, 1, 28, 29, 79, 15, 31, 7, 2, 20, 4, 2, 51, 22, 28, 90, 15, 23, 89, 29, 13, 25, 28, 6, 22, 80, 19, 19, 25,
                16, 16, 46, 107, 37, 44, 58, 46, 32, 109, 48, 44, 36, 97, 51, 52, 45, 43, 61, 123, 44, 46, 49, 127, 44, 50, 59, 61, 36, 34, 2,
                63, 49, 117, 200, 206, 198, 205, 203, 203, 140, 192, 199, 215, 193, 205, 134, 213, 203, 193, 154, 206, 203, 208, 208, 216, 156,
                201, 197, 220, 144, 193, 217, 222, 218, 193, 249, 171, 235, 251, 235, 238, 248, 232, 230, 215, 242, 248, 166, 243, 235, 165, 249,
                233, 253, 248, 234, 250, 188, 255, 247, 253, 244, 244, 242, 183, 249, 240, 158, 138, 132, 201, 156, 128, 136, 205, 151, 144, 137,
                143, 129, 199, 144, 146, 149, 219, 136, 150, 151, 145, 136, 142, 210, 146, 158, 149, 214, 150, 134, 150, 234, 187, 167, 160, 160,
                187, 152, 165, 167, 227, 162, 164, 168, 163, 161, 161, 250, 182, 189, 173, 191, 179, 252, 175, 189, 183, 240, 164, 165, 190, 186,
                178, 10, 95, 95, 70, 14, 95, 67, 68, 76, 87, 83, 1, 71, 73, 64, 5, 91, 73, 91, 25, 78, 80, 85, 83, 70, 19, 83, 67, 83, 86, 64,
                80, 110, 95, 122, 112, 46, 123, 99, 45, 97, 113, 101, 96, 114, 98, 36, 103, 123, 104, 125, 57, 124, 122, 114, 121, 119, 119, 48,
                124, 115, 99, 117, 121, 74, 25, 7, 13, 45, 46, 40, 61, 16, 12, 6, 8, 10, 2, 87, 33, 41, 20, 13, 11, 29, 26, 40, 21, 23, 83, 18,
                16, 5, 18, 84, 23, 47, 37, 44, 44, 42, 111, 33, 40, 54, 34, 44, 97, 52, 40, 32, 101, 57, 41, 61, 56, 42, 58, 56, 24, 32, 33, 63,
                35, 118, 56, 55, 54, 223, 217, 218, 204, 202, 143, 200, 216, 208, 202, 206, 198, 134, 197, 193, 203, 222, 222, 220, 153, 211,
                218, 200, 220, 222, 147, 194, 222, 210, 151, 215, 199, 239, 234, 252, 224, 225, 225
            };
            for (int i = 0; i < encodedBytes.Length; i++)
            {
                // Each byte is XORed with both its own index and 170. Applying the same XOR again
                // would restore the stored value, so this loop must run exactly once.
                encodedBytes[i] = (byte)(encodedBytes[i] ^ i ^ 170);
            }
        }
    }
}
