/*
 * Supplies a fixed table of 46 strings stored in one byte array. Before any getter can run, the
 * static constructor transforms that array in place, XORing each byte with its position and a
 * constant. Each GetStringN method names a fixed index, byte offset and byte length. On the first
 * call it has Decode turn that slice into a UTF-8 string and store it in StringCache; later calls
 * return the stored string. The slices sit back to back, each offset being the previous offset
 * plus its length, and together they cover all 1215 bytes.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace App.Resources
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    class ResourceStrings
    {
        /// <summary>
        /// Holds the bytes as they are after the static constructor's loop, and Decode reads slices
        /// of it by offset and length. If its contents changed after some strings were cached,
        /// cached and newly decoded strings would no longer come from the same bytes.
        /// </summary>
        internal static byte[] EncodedBytes;
        /// <summary>
        /// One slot per getter index. A null slot means that string has not been decoded yet, which
        /// is what the ?? in each getter tests.
        /// </summary>
        internal static string[] StringCache;
        /// <summary>
        /// Turns length bytes starting at offset into a string by UTF-8 rules and stores it at
        /// index before returning it, so the next call for that index takes the cached path.
        /// Lengths count bytes, not characters, so a slice holding multi-byte sequences yields a
        /// shorter string. An offset and length running past the array end make GetString throw
        /// ArgumentOutOfRangeException, and then nothing is stored.
        /// </summary>
        static string Decode(int index, int offset, int length)
        {
            string value = System.Text.Encoding.UTF8.GetString(EncodedBytes, offset, length);
            // Concurrent first calls for one index can each decode and store. The last store wins,
            // and every call gets text decoded from the same bytes.
            StringCache[index] = value;
            return value;
        }
        /// <summary>
        /// First slice, bytes 0 through 52 (53 bytes). The ?? skips Decode whenever slot 0 already
        /// holds a string.
        /// </summary>
        public static string GetString0()
        {
            return StringCache[0] ?? Decode(0, 0, 53);
        }
        public static string GetString1()
        {
            // Starts at 53 because slice 0 ended there: 0 + 53 = 53. Every later getter follows
            // the same rule, for example 53 + 24 = 77 for GetString2.
            return StringCache[1] ?? Decode(1, 53, 24);
        }
        public static string GetString2()
        {
            return StringCache[2] ?? Decode(2, 77, 29);
        }
        public static string GetString3()
        {
            return StringCache[3] ?? Decode(3, 106, 26);
        }
        public static string GetString4()
        {
            return StringCache[4] ?? Decode(4, 132, 24);
        }
        public static string GetString5()
        {
            return StringCache[5] ?? Decode(5, 156, 25);
        }
        public static string GetString6()
        {
            return StringCache[6] ?? Decode(6, 181, 17);
        }
        public static string GetString7()
        {
            return StringCache[7] ?? Decode(7, 198, 28);
        }
        public static string GetString8()
        {
            return StringCache[8] ?? Decode(8, 226, 29);
        }
        public static string GetString9()
        {
            return StringCache[9] ?? Decode(9, 255, 27);
        }
        public static string GetString10()
        {
            return StringCache[10] ?? Decode(10, 282, 30);
        }
        public static string GetString11()
        {
            return StringCache[11] ?? Decode(11, 312, 28);
        }
        public static string GetString12()
        {
            return StringCache[12] ?? Decode(12, 340, 20);
        }
        public static string GetString13()
        {
            return StringCache[13] ?? Decode(13, 360, 45);
        }
        public static string GetString14()
        {
            return StringCache[14] ?? Decode(14, 405, 28);
        }
        public static string GetString15()
        {
            return StringCache[15] ?? Decode(15, 433, 32);
        }
        public static string GetString16()
        {
            return StringCache[16] ?? Decode(16, 465, 28);
        }
        public static string GetString17()
        {
            return StringCache[17] ?? Decode(17, 493, 14);
        }
        public static string GetString18()
        {
            return StringCache[18] ?? Decode(18, 507, 17);
        }
        public static string GetString19()
        {
            // A single byte at 524, so the result is at most one character, and 524 + 1 = 525 is
            // where the next slice begins.
            return StringCache[19] ?? Decode(19, 524, 1);
        }
        public static string GetString20()
        {
            return StringCache[20] ?? Decode(20, 525, 0);
        }
        public static string GetString21()
        {
            // Starts at 525, the same offset as GetString20, because that slice has length 0 (525
            // + 0 = 525).
            return StringCache[21] ?? Decode(21, 525, 11);
        }
        public static string GetString22()
        {
            return StringCache[22] ?? Decode(22, 536, 64);
        }
        public static string GetString23()
        {
            return StringCache[23] ?? Decode(23, 600, 36);
        }
        public static string GetString24()
        {
            return StringCache[24] ?? Decode(24, 636, 15);
        }
        public static string GetString25()
        {
            return StringCache[25] ?? Decode(25, 651, 38);
        }
        public static string GetString26()
        {
            return StringCache[26] ?? Decode(26, 689, 11);
        }
        public static string GetString27()
        {
            return StringCache[27] ?? Decode(27, 700, 12);
        }
        public static string GetString28()
        {
            return StringCache[28] ?? Decode(28, 712, 12);
        }
        public static string GetString29()
        {
            return StringCache[29] ?? Decode(29, 724, 10);
        }
        public static string GetString30()
        {
            // The longest slice, 66 bytes covering 734 to 799; 734 + 66 = 800 is where GetString31
            // begins.
            return StringCache[30] ?? Decode(30, 734, 66);
        }
        public static string GetString31()
        {
            return StringCache[31] ?? Decode(31, 800, 12);
        }
        public static string GetString32()
        {
            return StringCache[32] ?? Decode(32, 812, 16);
        }
        public static string GetString33()
        {
            return StringCache[33] ?? Decode(33, 828, 11);
        }
        public static string GetString34()
        {
            return StringCache[34] ?? Decode(34, 839, 12);
        }
        public static string GetString35()
        {
            return StringCache[35] ?? Decode(35, 851, 4);
        }
        public static string GetString36()
        {
            // From here through GetString45, ten slices of 36 bytes each follow back to back at
            // 855, 891, 927, and so on up to 1179.
            return StringCache[36] ?? Decode(36, 855, 36);
        }
        public static string GetString37()
        {
            return StringCache[37] ?? Decode(37, 891, 36);
        }
        public static string GetString38()
        {
            return StringCache[38] ?? Decode(38, 927, 36);
        }
        public static string GetString39()
        {
            return StringCache[39] ?? Decode(39, 963, 36);
        }
        public static string GetString40()
        {
            return StringCache[40] ?? Decode(40, 999, 36);
        }
        public static string GetString41()
        {
            return StringCache[41] ?? Decode(41, 1035, 36);
        }
        public static string GetString42()
        {
            return StringCache[42] ?? Decode(42, 1071, 36);
        }
        public static string GetString43()
        {
            return StringCache[43] ?? Decode(43, 1107, 36);
        }
        public static string GetString44()
        {
            return StringCache[44] ?? Decode(44, 1143, 36);
        }
        public static string GetString45()
        {
            // Last slice: 1179 + 36 = 1215, ending exactly at the array length, so every byte of
            // the table falls inside one slice.
            return StringCache[45] ?? Decode(45, 1179, 36);
        }
        /// <summary>
        /// Runs once, before the first access to any member of the class. The arrays therefore
        /// exist and the bytes are transformed before any getter or Decode reads them.
        /// </summary>
        static ResourceStrings()
        {
            // 46 slots, matching the indices 0 to 45 used by the getters; every slot starts null,
            // so each first call decodes.
            StringCache = new string[46];
            EncodedBytes = new byte[1215] { 227, 229, 235, 232, 234, 129, 225, 200, 214, 194, 204, 241, 212, 200, 138, 245, 214, 206, 223, 208, 208, 204, 146, 241, 219, 221, 213, 208, 196, 250, 209, 193, 235, 231, 218, 230, 234, 252, 205, 255, 240, 226, 249, 175, 212, 226, 247, 234, 239, 233, 251, 252, 237, 222, 233, 233, 253, 193, 255, 229, 247, 227, 253, 250, 132, 168, 128, 140, 141, 132, 142, 130, 154, 183, 133, 153, 146, 164, 136, 138, 137, 158, 182, 150, 154, 154, 143, 190, 157, 157, 132, 158, 131, 133, 183, 157, 175, 168, 163, 171, 161, 183, 152, 168, 186, 183, 131, 174, 168, 179, 171, 176, 168, 157, 183, 171, 152, 182, 176, 177, 187, 189, 183, 151, 164, 182, 185, 176, 126, 78, 80, 93, 109, 64, 66, 89, 77, 86, 82, 117, 84, 70, 71, 64, 121, 83, 93, 90, 85, 93, 83, 69, 102, 86, 72, 69, 114, 94, 71, 65, 120, 98, 106, 124, 122, 102, 99, 99, 85, 106, 110, 101, 105, 112, 71, 100, 106, 111, 113, 118, 112, 89, 117, 101, 66, 124, 121, 127, 98, 81, 102, 116, 7, 14, 60, 12, 22, 27, 37, 3, 20, 6, 18, 18, 3, 35, 13, 23, 31, 24, 12, 16, 17, 17, 63, 21, 23, 16, 27, 19, 25, 15, 32, 16, 50, 63, 4, 44, 32, 40, 56, 37, 22, 49, 41, 44, 21, 34, 40, 32, 57, 47, 55, 43, 26, 58, 47, 62, 32, 58, 32, 37, 63, 56, 58, 25, 207, 197, 207, 221, 198, 251, 222, 196, 207, 240, 197, 205, 195, 196, 208, 202, 200, 247, 217, 219, 219, 211, 232, 216, 202, 199, 255, 211, 220, 210, 215, 193, 249, 223, 250, 224, 227, 220, 233, 225, 231, 224, 244, 238, 244, 195, 225, 246, 249, 233, 241, 233, 234, 246, 243, 243, 221, 241, 250, 244, 245, 227, 231, 193, 152, 130, 133, 186, 139, 131, 137, 142, 150, 140, 146, 173, 135, 133, 129, 137, 174, 158, 128, 141, 177, 141, 149, 152, 156, 135, 145, 133, 159, 152, 154, 179, 184, 170, 165, 172, 154, 170, 180, 185, 146, 172, 179, 168, 178, 174, 171, 171, 155, 181, 188, 157, 183, 178, 185, 179, 161, 186, 191, 191, 165, 148, 187, 187, 94, 89, 71, 69, 121, 70, 66, 73, 77, 84, 99, 64, 86, 83, 77, 74, 84, 111, 93, 65, 74, 111, 78, 82, 84, 90, 92, 84, 123, 86, 64, 80, 120, 98, 105, 101, 89, 102, 98, 105, 109, 116, 67, 96, 118, 115, 109, 106, 116, 73, 119, 109, 127, 107, 117, 114, 124, 65, 117, 125, 119, 99, 125, 99, 15, 63, 7, 49, 47, 23, 5, 30, 46, 2, 2, 4, 10, 51, 1, 29, 14, 40, 29, 21, 27, 28, 8, 59, 27, 11, 17, 5, 31, 24, 26, 37, 37, 34, 38, 61, 2, 46, 46, 40, 46, 23, 37, 57, 50, 19, 54, 36, 57, 62, 30, 43, 63, 50, 57, 9, 55, 43, 36, 5, 36, 62, 57, 2, 195, 197, 204, 198, 217, 236, 205, 221, 214, 202, 207, 207, 156, 235, 205, 203, 223, 218, 202, 248, 204, 205, 221, 196, 243, 221, 144, 212, 196, 197, 219, 199, 170, 228, 235, 234, 251, 253, 254, 232, 230, 163, 247, 233, 227, 233, 164, 241, 232, 226, 241, 247, 249, 191, 232, 242, 178, 244, 245, 229, 182, 227, 252, 240, 202, 136, 132, 128, 141, 132, 204, 157, 141, 138, 142, 149, 198, 136, 138, 197, 142, 147, 157, 217, 155, 155, 155, 152, 195, 195, 149, 195, 144, 196, 145, 148, 231, 249, 241, 168, 253, 226, 245, 248, 246, 242, 237, 249, 244, 243, 165, 232, 227, 184, 190, 189, 234, 189, 190, 229, 227, 234, 230, 231, 231, 249, 228, 229, 25, 28, 8, 1, 125, 29, 31, 24, 104, 113, 9, 104, 72, 84, 65, 87, 78, 119, 81, 87, 91, 94, 78, 112, 87, 71, 81, 93, 100, 88, 80, 70, 75, 121, 122, 104, 119, 76, 99, 96, 111, 98, 110, 101, 85, 115, 101, 113, 127, 72, 104, 108, 108, 105, 121, 111, 126, 114, 101, 119, 66, 101, 125, 120, 7, 0, 171, 223, 28, 31, 9, 31, 45, 17, 9, 4, 8, 19, 13, 0, 8, 14, 22, 30, 45, 43, 61, 63, 34, 33, 63, 55, 63, 59, 49, 7, 56, 36, 58, 105, 33, 44, 47, 56, 48, 49, 37, 37, 102, 35, 49, 55, 51, 53, 63, 121, 46, 45, 57, 43, 59, 54, 39, 113, 48, 56, 38, 117, 198, 194, 198, 204, 207, 221, 140, 192, 199, 215, 193, 205, 134, 213, 203, 193, 201, 155, 217, 203, 204, 222, 197, 157, 209, 193, 213, 208, 194, 222, 219, 219, 201, 234, 228, 229, 235, 235, 172, 235, 240, 236, 237, 187, 229, 232, 234, 241, 245, 238, 234, 205, 236, 254, 255, 248, 198, 234, 224, 244, 245, 248, 250, 225, 133, 158, 154, 189, 151, 159, 137, 142, 141, 141, 148, 142, 147, 149, 176, 156, 138, 158, 139, 141, 135, 143, 153, 205, 194, 144, 194, 197, 194, 193, 196, 216, 174, 173, 240, 254, 227, 251, 251, 172, 242, 238, 249, 246, 247, 162, 233, 247, 234, 233, 188, 234, 238, 238, 190, 237, 224, 182, 180, 231, 225, 182, 230, 226, 18, 28, 30, 4, 23, 76, 28, 28, 15, 23, 25, 16, 20, 10, 69, 16, 95, 89, 21, 10, 9, 8, 95, 88, 5, 1, 3, 3, 83, 83, 5, 4, 62, 51, 58, 62, 107, 55, 63, 32, 53, 50, 100, 98, 43, 51, 52, 99, 43, 54, 33, 33, 42, 122, 49, 126, 37, 34, 41, 35, 46, 39, 45, 116, 92, 91, 93, 90, 8, 14, 93, 90, 86, 91, 81, 76, 5, 83, 83, 6, 87, 79, 26, 64, 79, 82, 30, 68, 69, 65, 93, 72, 69, 20, 71, 65, 43, 125, 46, 43, 126, 45, 42, 46, 116, 114, 120, 36, 116, 113, 33, 104, 98, 110, 57, 107, 115, 107, 107, 101, 48, 126, 105, 53, 110, 49, 121, 103, 152, 147, 145, 157, 153, 201, 152, 149, 199, 147, 150, 148, 151, 196, 156, 157, 130, 130, 219, 148, 134, 140, 139, 137, 159, 135, 129, 129, 212, 154, 213, 140, 233, 179, 165, 186, 239, 184, 181, 238, 183, 187, 180, 178, 229, 227, 180, 179, 248, 175, 160, 253, 251, 174, 175, 176, 171, 163, 242, 245, 187, 163, 242, 244, 223, 198, 137, 139, 216, 222, 193, 142, 134, 213, 131, 208, 209, 215, 211, 128, 155, 159, 201, 203, 207, 157, 197, 201, 150, 197, 146, 220, 207, 197, 193, 193, 231, 255, 174, 170, 251, 226, 244, 250, 164, 246, 237, 162, 254, 242, 244, 161, 237, 239, 235, 184, 233, 230, 232, 234, 225, 225, 225, 183, 179, 226, 225, 248, 25, 29, 73, 79, 3, 27, 73, 75, 26, 14, 25, 16, 23, 30, 9, 16, 3, 88, 14, 14, 13, 89, 95, 95, 83, 0, 1, 83, 15, 86, 13, 5, 62, 50, 58, 36, 111, 62, 59, 56, 47, 55, 101, 53, 53, 42, 101, 100, 120, 44, 53, 44, 123, 126, 126, 42, 116, 43, 35, 36, 39, 39, 36 };
            // Covers every byte. The transform depends on position, so a byte's result changes if
            // it is moved within the array.
            for (int index = 0; index < EncodedBytes.Length; index++)
            {
                // XORs with the index, then with 170. The byte cast keeps only the low eight bits,
                // so from index 256 on the index part repeats; for example, index 300 contributes
                // 300 & 255 = 44. Applying the same XOR twice would restore the stored values, so
                // this must happen exactly once, which the static constructor ensures.
                EncodedBytes[index] = (byte)(EncodedBytes[index] ^ index ^ 170);
            }
        }
    }
}
