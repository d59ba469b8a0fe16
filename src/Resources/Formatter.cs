/*
 * Holds an encoded byte buffer that the static constructor converts in place into UTF-8 bytes, and
 * hands out slices of it as strings. Each TextN accessor returns its cached string when one is
 * present. Otherwise it calls Load with a fixed slot, byte offset and byte length, which converts
 * that slice to a string and stores it so later calls reuse it. The slices sit back to back in the
 * buffer, each starting where the previous one ends. The 57 cache slots match the 57 accessors one
 * to one.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Resources
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class Formatter
    {
        /// <summary>
        /// Filled and converted in place by the static constructor before any accessor can run.
        /// After that, Load reads slices from it by byte offset and byte length.
        /// </summary>
        internal static byte[] EncodedBytes;
        /// <summary>
        /// One slot per accessor, indexed by the accessor's number. A null slot means the string
        /// has not been built yet; a filled slot is returned directly.
        /// </summary>
        internal static string[] Cache;

        /// <summary>
        /// Builds the string for one slot from a byte slice and caches it, so each slice is
        /// converted at most once while the slot stays filled.
        /// </summary>
        private static string Load(int index, int offset, int length)
        {
            // Offset and length count bytes, not characters. A slice that ran past the buffer's
            // end would make GetString throw ArgumentOutOfRangeException.
            string text = Encoding.UTF8.GetString(EncodedBytes, offset, length);
            // Storing before returning is what lets the null-coalescing check in each accessor
            // skip Load on later calls.
            Cache[index] = text;

            return text;
        }

        /// <summary>
        /// First slice: bytes 0x0 to 0x65. The next accessor starts at 0x0 + 0x66 = 0x66.
        /// </summary>
        public static string Text0()
        {
            return Cache[0] ?? Load(0, 0x0, 0x66);
        }

        public static string Text1()
        {
            // Starts where Text0 ends, and its 0x4d bytes end at 0x66 + 0x4d = 0xb3, where Text2
            // begins.
            return Cache[1] ?? Load(1, 0x66, 0x4d);
        }

        public static string Text2()
        {
            return Cache[2] ?? Load(2, 0xb3, 0x3c);
        }

        public static string Text3()
        {
            return Cache[3] ?? Load(3, 0xef, 0x3a);
        }

        public static string Text4()
        {
            // A zero-length slice at 0x129. It consumes no bytes, so Text5 starts at the same
            // offset.
            return Cache[4] ?? Load(4, 0x129, 0x0);
        }

        public static string Text5()
        {
            // Starts at 0x129 and ends at 0x12d, the start of Text6.
            return Cache[5] ?? Load(5, 0x129, 0x04);
        }

        public static string Text6()
        {
            return Cache[6] ?? Load(6, 0x12d, 0xb);
        }

        public static string Text7()
        {
            return Cache[7] ?? Load(7, 0x138, 0x1);
        }

        public static string Text8()
        {
            return Cache[8] ?? Load(8, 0x139, 0x7);
        }

        public static string Text9()
        {
            return Cache[9] ?? Load(9, 0x140, 0x18);
        }

        public static string Text10()
        {
            return Cache[10] ?? Load(10, 0x158, 0xe);
        }

        public static string Text11()
        {
            return Cache[11] ?? Load(11, 0x166, 0x14);
        }

        public static string Text12()
        {
            return Cache[12] ?? Load(12, 0x17a, 0x32);
        }

        public static string Text13()
        {
            return Cache[13] ?? Load(13, 0x1ac, 0xb);
        }

        public static string Text14()
        {
            return Cache[14] ?? Load(14, 0x1b7, 0x13);
        }

        public static string Text15()
        {
            return Cache[15] ?? Load(15, 0x1ca, 0x6);
        }

        public static string Text16()
        {
            return Cache[16] ?? Load(16, 0x1d0, 0x4);
        }

        public static string Text17()
        {
            return Cache[17] ?? Load(17, 0x1d4, 0x8);
        }

        public static string Text18()
        {
            return Cache[18] ?? Load(18, 0x1dc, 0x7);
        }

        public static string Text19()
        {
            return Cache[19] ?? Load(19, 0x1e3, 0x1);
        }

        public static string Text20()
        {
            return Cache[20] ?? Load(20, 0x1e4, 0x1);
        }

        public static string Text21()
        {
            return Cache[21] ?? Load(21, 0x1e5, 0x5);
        }

        public static string Text22()
        {
            return Cache[22] ?? Load(22, 0x1ea, 0x8);
        }

        public static string Text23()
        {
            return Cache[23] ?? Load(23, 0x1f2, 0x1);
        }

        public static string Text24()
        {
            return Cache[24] ?? Load(24, 0x1f3, 0x3);
        }

        public static string Text25()
        {
            return Cache[25] ?? Load(25, 0x1f6, 0x3);
        }

        public static string Text26()
        {
            return Cache[26] ?? Load(26, 0x1f9, 0x3);
        }

        public static string Text27()
        {
            return Cache[27] ?? Load(27, 0x1fc, 0x1);
        }

        public static string Text28()
        {
            return Cache[28] ?? Load(28, 0x1fd, 0x15);
        }

        public static string Text29()
        {
            return Cache[29] ?? Load(29, 0x212, 0x8);
        }

        public static string Text30()
        {
            return Cache[30] ?? Load(30, 0x21a, 0x4);
        }

        public static string Text31()
        {
            return Cache[31] ?? Load(31, 0x21e, 0x2);
        }

        public static string Text32()
        {
            return Cache[32] ?? Load(32, 0x220, 0x10);
        }

        public static string Text33()
        {
            return Cache[33] ?? Load(33, 0x230, 0x10);
        }

        public static string Text34()
        {
            return Cache[34] ?? Load(34, 0x240, 0x11);
        }

        public static string Text35()
        {
            // The longest slice, 0x5e bytes, running from 0x251 to 0x2af, where Text36 begins.
            return Cache[35] ?? Load(35, 0x251, 0x5e);
        }

        public static string Text36()
        {
            return Cache[36] ?? Load(36, 0x2af, 0x16);
        }

        public static string Text37()
        {
            return Cache[37] ?? Load(37, 0x2c5, 0x7);
        }

        public static string Text38()
        {
            return Cache[38] ?? Load(38, 0x2cc, 0x5);
        }

        public static string Text39()
        {
            return Cache[39] ?? Load(39, 0x2d1, 0xd);
        }

        public static string Text40()
        {
            return Cache[40] ?? Load(40, 0x2de, 0x1d);
        }

        public static string Text41()
        {
            return Cache[41] ?? Load(41, 0x2fb, 0x1c);
        }

        public static string Text42()
        {
            return Cache[42] ?? Load(42, 0x317, 0x5);
        }

        public static string Text43()
        {
            return Cache[43] ?? Load(43, 0x31c, 0xb);
        }

        public static string Text44()
        {
            return Cache[44] ?? Load(44, 0x327, 0x16);
        }

        public static string Text45()
        {
            return Cache[45] ?? Load(45, 0x33d, 0xd);
        }

        public static string Text46()
        {
            return Cache[46] ?? Load(46, 0x34a, 0x16);
        }

        public static string Text47()
        {
            return Cache[47] ?? Load(47, 0x360, 0xd);
        }

        public static string Text48()
        {
            return Cache[48] ?? Load(48, 0x36d, 0xd);
        }

        public static string Text49()
        {
            return Cache[49] ?? Load(49, 0x37a, 0x9);
        }

        public static string Text50()
        {
            return Cache[50] ?? Load(50, 0x383, 0xb);
        }

        public static string Text51()
        {
            return Cache[51] ?? Load(51, 0x38e, 0x1e);
        }

        public static string Text52()
        {
            return Cache[52] ?? Load(52, 0x3ac, 0xe);
        }

        public static string Text53()
        {
            return Cache[53] ?? Load(53, 0x3ba, 0xe);
        }

        public static string Text54()
        {
            return Cache[54] ?? Load(54, 0x3c8, 0x13);
        }

        public static string Text55()
        {
            return Cache[55] ?? Load(55, 0x3db, 0x12);
        }

        public static string Text56()
        {
            // Last slice, starting where Text55 ends (0x3db + 0x12 = 0x3ed) and covering 0x14
            // bytes, up to 0x401.
            return Cache[56] ?? Load(56, 0x3ed, 0x14);
        }

        /// <summary>
        /// Runs once, before any static member is first used. It sizes the cache and converts the
        /// whole buffer, so every accessor afterwards reads bytes that are already converted.
        /// </summary>
        static Formatter()
        {
            // Sized to match the 57 accessors Text0 to Text56. All slots start null, so each
            // accessor's first call goes through Load.
            Cache = new string[57];
            EncodedBytes = new byte[] { 254, 195, 205, 137, 203, 193, 216, 200, 208, 198, 196, 129, 226, 194, 195, 215, 223, 222, 152, 208, 205, 159, 219, 207, 215, 210, 196, 212, 196, 151, 192, 221, 235, 229, 168, 196, 207, 215, 200, 200, 197, 209, 197, 196, 168, 167, 193, 253, 243, 239, 241, 247, 249, 191, 238, 242, 253, 231, 176, 247, 255, 249, 240, 252, 132, 140, 200, 136, 130, 136, 131, 159, 139, 151, 136, 140, 200, 199, 170, 138, 218, 157, 141, 139, 138, 151, 153, 143, 210, 146, 147, 133, 159, 152, 154, 213, 190, 170, 163, 172, 160, 225, 152, 165, 167, 227, 172, 164, 167, 163, 173, 171, 189, 251, 187, 182, 187, 185, 186, 180, 177, 186, 181, 191, 162, 247, 189, 166, 10, 81, 77, 91, 65, 1, 12, 99, 77, 3, 70, 84, 84, 83, 76, 64, 72, 27, 89, 90, 74, 86, 83, 83, 18, 71, 81, 90, 83, 89, 26, 21, 90, 121, 103, 110, 124, 110, 97, 45, 118, 102, 114, 108, 111, 105, 101, 113, 127, 127, 54, 95, 127, 118, 112, 104, 96, 118, 62, 49, 88, 120, 52, 118, 5, 5, 30, 12, 28, 8, 9, 3, 1, 6, 64, 0, 0, 19, 1, 23, 90, 73, 72, 89, 13, 23, 21, 27, 6, 0, 94, 81, 38, 5, 27, 18, 56, 42, 37, 105, 58, 42, 62, 32, 43, 45, 33, 53, 35, 35, 106, 2, 63, 52, 53, 60, 42, 45, 37, 125, 63, 38, 35, 37, 118, 53, 49, 117, 197, 205, 136, 221, 215, 223, 201, 141, 225, 202, 210, 194, 202, 194, 227, 192, 213, 214, 221, 205, 204, 198, 156, 210, 192, 147, 245, 221, 218, 222, 196, 198, 239, 204, 237, 230, 227, 234, 248, 255, 251, 237, 225, 236, 227, 227, 237, 246, 234, 247, 249, 224, 240, 254, 241, 248, 178, 232, 160, 236, 172, 236, 165, 232, 169, 132, 134, 157, 129, 154, 158, 190, 135, 132, 141, 132, 136, 147, 167, 138, 150, 151, 157, 154, 138, 150, 147, 147, 147, 129, 149, 209, 159, 147, 145, 155, 190, 162, 171, 168, 162, 239, 191, 168, 161, 172, 174, 165, 230, 174, 170, 182, 179, 191, 189, 249, 184, 182, 174, 174, 166, 243, 150, 176, 162, 182, 184, 245, 73, 68, 70, 93, 65, 90, 94, 13, 71, 81, 82, 78, 84, 9, 4, 102, 85, 85, 76, 86, 75, 77, 28, 85, 83, 64, 16, 94, 64, 82, 70, 89, 107, 123, 120, 96, 96, 104, 44, 97, 107, 109, 101, 114, 64, 102, 112, 100, 118, 59, 125, 107, 108, 112, 110, 102, 34, 110, 42, 106, 39, 106, 52, 84, 4, 12, 4, 12, 84, 20, 94, 16, 160, 211, 16, 0, 5, 12, 1, 23, 8, 20, 28, 10, 13, 26, 8, 9, 27, 29, 23, 2, 18, 18, 25, 20, 36, 47, 59, 53, 116, 127, 98, 110, 97, 96, 112, 111, 101, 100, 103, 102, 121, 120, 112, 121, 34, 127, 39, 109, 47, 122, 93, 91, 127, 39, 53, 38, 217, 206, 204, 137, 193, 205, 198, 200, 193, 215, 128, 200, 213, 135, 202, 208, 214, 215, 203, 220, 217, 210, 217, 211, 198, 232, 237, 139, 191, 190, 189, 188, 216, 238, 238, 236, 252, 234, 226, 238, 231, 163, 177, 161, 242, 232, 190, 165, 200, 254, 254, 252, 236, 250, 242, 254, 247, 179, 162, 177, 226, 248, 174, 181, 169, 132, 134, 157, 129, 154, 158, 190, 135, 130, 146, 130, 142, 166, 150, 128, 155, 189, 145, 139, 141, 139, 220, 142, 135, 154, 132, 144, 148, 155, 145, 213, 185, 174, 175, 164, 171, 161, 184, 237, 171, 176, 224, 174, 168, 162, 228, 178, 179, 175, 176, 249, 188, 176, 168, 181, 242, 163, 191, 184, 184, 163, 167, 245, 73, 68, 70, 93, 79, 76, 88, 68, 76, 68, 0, 85, 78, 66, 4, 64, 94, 92, 93, 74, 30, 80, 90, 29, 70, 91, 85, 17, 85, 88, 90, 65, 101, 126, 122, 41, 111, 125, 105, 108, 34, 97, 111, 116, 104, 99, 119, 67, 115, 105, 107, 109, 62, 108, 105, 116, 102, 114, 114, 125, 115, 55, 103, 112, 13, 6, 13, 7, 26, 28, 9, 10, 15, 6, 14, 21, 21, 2, 10, 22, 31, 40, 29, 30, 19, 26, 18, 9, 82, 18, 20, 21, 19, 19, 55, 26, 36, 63, 39, 60, 60, 111, 47, 33, 45, 48, 41, 47, 33, 103, 55, 32, 61, 54, 61, 55, 42, 127, 58, 50, 39, 61, 52, 23, 63, 37, 39, 33, 138, 216, 221, 192, 218, 206, 206, 193, 199, 131, 197, 205, 195, 202, 193, 203, 206, 155, 222, 214, 203, 209, 216, 242, 199, 199, 213, 195, 249, 194, 192, 208, 248, 198, 237, 251, 233, 234, 232, 206, 238, 236, 243, 228, 226, 167, 231, 234, 244, 239, 247, 236, 236, 191, 255, 239, 247, 242, 228, 244, 242, 223, 251, 249, 143, 203, 140, 140, 154, 138, 143, 153, 135, 135, 169, 143, 136, 130, 150, 197, 153, 148, 150, 141, 145, 138, 142, 221, 150, 150, 132, 148, 149, 131, 145, 145, 153, 174, 175, 164, 171, 161, 184, 237, 177, 179, 172, 168, 178, 188, 244, 184, 246, 251, 163, 232, 163, 243, 252, 166, 224, 174, 149, 169, 181, 178, 164, 161, 67, 68, 70, 103, 65, 106, 84, 78, 71, 83, 84, 72, 73, 73, 103, 68, 84, 85, 87, 77, 30, 94, 88, 89, 18, 82, 16, 85, 67, 71, 88, 92, 105, 106, 124, 108, 46, 124, 105, 106, 111, 102, 110, 117, 84, 98, 98, 96, 104, 126, 118, 122, 123, 63, 104, 114, 40, 51, 83, 126, 120, 99, 123, 96, 24, 41, 29, 0, 2, 11, 9, 31, 33, 12, 14, 21, 9, 18, 22, 69, 24, 14, 17, 21, 26, 95, 15, 9, 19, 1, 4, 50, 25, 25, 0, 26, 63, 57, 104, 8, 60, 42, 45, 109, 35, 39, 36, 36, 34, 4, 43, 43, 46, 52, 45, 43, 126, 61, 41, 52, 62, 55, 112, 55, 55, 62, 56, 48, 206
            };

            // The conversion happens in place and only once. Running the same XOR pass a second
            // time would restore the stored bytes, because XOR undoes itself.
            for (int index = 0; index < EncodedBytes.Length; index++)
            {
                // Each byte is XORed with its own index and with 0xaa. The XOR is computed on int,
                // and the cast to byte keeps only the low eight bits, so the index contributes
                // index mod 256. For index 300 that is 300 & 0xFF = 44, and the index-based part
                // of the mask repeats every 256 bytes.
                EncodedBytes[index] = (byte)((EncodedBytes[index] ^ index) ^ 0xaa);
            }
        }
    }
}
