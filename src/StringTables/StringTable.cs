/*
 * Keeps 36 UTF-8 strings in one masked byte array and hands each out through its own accessor. The
 * static constructor unmasks the whole array in place once, before any member is used. After that,
 * each GetStringNN accessor passes its slot number and a fixed offset and length to DecodeString.
 * DecodeString converts that slice to text and stores it in CachedStrings. Later calls return the
 * stored string without converting again.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace StringTables
{
    [StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    internal class StringTable
    {
        /// <summary>
        /// Turns count bytes starting at offset in the already unmasked array into a string, and
        /// records it under index so the calling accessor's ?? check finds it next time. This
        /// relies on the static constructor having run first, since reading the bytes before
        /// unmasking would give the masked values. An offset and count that reach past the array
        /// end make GetString throw ArgumentOutOfRangeException. Byte runs that are not valid UTF-8
        /// come back with replacement characters instead of an error.
        /// </summary>
        private static string DecodeString(int index, int offset, int count)
        {
            string text = Encoding.UTF8.GetString(EncodedBytes, offset, count);
            CachedStrings[index] = text;
            return text;
        }

        /// <summary>
        /// Holds the masked bytes from the initializer, which the static constructor rewrites in
        /// place into plain UTF-8. Every accessor's slice indexes into this same array, so changing
        /// one string's length shifts the offsets of all later slices.
        /// </summary>
        internal static byte[] EncodedBytes;

        /// <summary>
        /// Has one slot per accessor, and a null slot means that string has not been decoded yet.
        /// Its length of 36 has to equal the highest slot used (35) plus one, or the store in
        /// DecodeString throws IndexOutOfRangeException.
        /// </summary>
        internal static string[] CachedStrings;

        /// <summary>
        /// Runs once, before the first use of any static member, and that is what guarantees
        /// EncodedBytes is unmasked before any accessor decodes from it.
        /// </summary>
        static StringTable()
        {
            CachedStrings = new string[36];
            EncodedBytes = new byte[] { 194, 223, 220, 217, 221, 149, 131, 130, 198, 204, 215, 207, 202, 200, 197, 193, 201, 149, 209, 215, 147, 220, 221, 217, 156, 214, 197, 158, 218, 214, 192, 208, 249, 255, 167, 249, 226, 250, 235, 228, 236, 240, 175, 236, 227, 243, 229, 233, 246, 182, 232, 235, 241, 214, 210, 222, 211, 215, 190, 220, 243, 227, 245, 249, 186, 153, 135, 199, 187, 159, 136, 140, 150, 134, 163, 132, 136, 147, 129, 151, 212, 169, 157, 138, 145, 138, 142, 158, 151, 128, 179, 153, 147, 148, 159, 179, 165, 185, 157, 185, 170, 174, 184, 168, 177, 142, 165, 178, 181, 166, 163, 160, 142, 190, 160, 173, 154, 176, 171, 179, 190, 188, 177, 181, 148, 162, 160, 161, 69, 69, 124, 76, 86, 91, 98, 72, 85, 117, 69, 83, 85, 78, 75, 75, 123, 77, 89, 80, 82, 94, 94, 81, 87, 126, 85, 66, 69, 86, 83, 80, 94, 110, 112, 125, 64, 106, 123, 91, 103, 113, 115, 104, 105, 105, 69, 115, 123, 114, 116, 120, 124, 115, 121, 74, 123, 125, 116, 126, 97, 67, 125, 97, 6, 14, 61, 25, 10, 14, 24, 8, 44, 12, 20, 47, 3, 2, 0, 0, 30, 54, 29, 10, 13, 30, 27, 24, 38, 22, 8, 5, 33, 31, 21, 1, 57, 5, 45, 62, 3, 42, 63, 62, 35, 36, 37, 21, 35, 63, 48, 18, 50, 58, 44, 42, 16, 58, 43, 8, 32, 63, 127, 24, 24, 20, 21, 17, 132, 230, 205, 221, 207, 195, 252, 223, 205, 141, 245, 209, 194, 198, 208, 192, 249, 222, 214, 205, 219, 205, 135, 222, 221, 222, 192, 222, 216, 210, 218, 193, 165, 254, 225, 166, 239, 250, 248, 226, 239, 226, 244, 232, 229, 242, 244, 225, 251, 239, 253, 234, 253, 247, 249, 254, 249, 250, 254, 246, 185, 246, 225, 225, 133, 134, 137, 157, 135, 140, 153, 157, 134, 130, 148, 132, 149, 132, 140, 128, 153, 144, 145, 151, 153, 136, 149, 147, 150, 156, 135, 223, 142, 150, 153, 153, 135, 174, 187, 186, 175, 168, 169, 153, 167, 187, 180, 150, 175, 169, 160, 170, 173, 143, 177, 173, 178, 186, 136, 184, 170, 167, 148, 190, 161, 185, 184, 186, 75, 79, 125, 91, 71, 107, 67, 90, 76, 79, 79, 64, 66, 101, 81, 81, 78, 84, 86, 111, 87, 76, 85, 95, 91, 95, 89, 69, 79, 101, 81, 89, 111, 106, 123, 108, 64, 96, 120, 104, 113, 78, 101, 114, 117, 102, 99, 96, 78, 126, 96, 109, 76, 122, 112, 120, 115, 96, 117, 95, 121, 99, 113, 102, 63, 25, 1, 61, 6, 10, 76, 1, 11, 0, 5, 15, 21, 2, 68, 0, 2, 11, 17, 11, 27, 27, 92, 9, 29, 83, 19, 25, 19, 20, 31, 85, 44, 36, 58, 105, 59, 63, 40, 44, 54, 38, 51, 8, 8, 106, 7, 4, 30, 123, 21, 60, 42, 62, 48, 49, 2, 1, 31, 127, 32, 121, 47, 101, 215, 133, 197, 218, 199, 251, 222, 212, 130, 215, 207, 129, 193, 194, 208, 133, 207, 203, 220, 216, 202, 218, 207, 157, 193, 214, 196, 197, 223, 217, 211, 198, 222, 227, 237, 169, 251, 255, 232, 236, 246, 230, 243, 161, 245, 226, 240, 241, 243, 245, 255, 234, 190, 248, 243, 233, 215, 225, 226, 254, 228, 183, 251, 246, 137, 158, 154, 155, 139, 139, 204, 137, 151, 145, 137, 143, 129, 199, 131, 128, 142, 143, 145, 151, 153, 223, 137, 141, 150, 146, 132, 148, 133, 215, 135, 144, 190, 191, 161, 167, 169, 188, 152, 191, 187, 227, 180, 174, 230, 164, 182, 160, 187, 175, 189, 249, 186, 186, 186, 188, 167, 191, 164, 241, 163, 167, 176, 180, 94, 78, 8, 90, 75, 91, 88, 68, 76, 68, 83, 117, 78, 66, 4, 80, 74, 95, 89, 77, 91, 76, 28, 78, 87, 71, 68, 88, 88, 80, 71, 21, 105, 121, 109, 104, 122, 106, 104, 72, 112, 113, 111, 115, 38, 104, 103, 102, 111, 105, 106, 124, 122, 63, 120, 104, 96, 122, 126, 118, 54, 115, 113, 115, 11, 30, 4, 29, 78, 26, 28, 9, 3, 23, 5, 65, 21, 2, 16, 17, 19, 21, 31, 10, 94, 28, 14, 24, 19, 7, 25, 30, 24, 35, 6, 12, 106, 63, 39, 105, 59, 63, 40, 44, 54, 38, 96, 50, 35, 51, 48, 44, 52, 60, 43, 13, 54, 58, 124, 40, 34, 55, 49, 37, 51, 119, 39, 48, 222, 223, 193, 199, 201, 220, 140, 216, 210, 199, 193, 213, 195, 195, 225, 215, 200, 212, 202, 153, 209, 220, 223, 200, 192, 193, 213, 213, 150, 211, 193, 199, 227, 229, 239, 169, 251, 255, 232, 236, 246, 230, 160, 242, 227, 243, 240, 236, 244, 252, 235, 239, 251, 237, 239, 244, 253, 253, 191, 197, 228, 238, 180, 225, 133, 203, 143, 140, 154, 207, 143, 152, 144, 145, 133, 143, 146, 199, 146, 128, 136, 136, 145, 150, 144, 171, 148, 152, 210, 144, 133, 131, 132, 146, 154, 129, 234, 189, 173, 187, 189, 166, 163, 163, 226, 164, 175, 181, 146, 181, 189, 229, 174, 180, 248, 186, 182, 186, 191, 182, 242, 181, 191, 163, 246, 162, 164, 177, 75, 95, 77, 90, 122, 71, 73, 13, 87, 83, 68, 64, 82, 66, 87, 5, 89, 83, 93, 90, 85, 90, 88, 120, 64, 65, 95, 67, 22, 88, 87, 86, 127, 121, 122, 108, 106, 47, 104, 120, 112, 106, 110, 102, 38, 114, 116, 97, 123, 111, 125, 106, 62, 124, 116, 120, 113, 120, 121, 127, 113, 56, 98, 112, 24, 24, 1, 6, 0, 65, 24, 21, 22, 37, 1, 8, 10, 2, 0, 69, 14, 20, 88, 26, 22, 26, 31, 22, 82, 21, 31, 3, 86, 2, 4, 17, 43, 63, 45, 58, 96, 111, 31, 40, 48, 53, 37, 51, 102, 53, 33, 49, 47, 41, 54, 60, 58, 101, 124, 38, 98, 46 };
            for (int index = 0; index < EncodedBytes.Length; index++)
            {
                // Each byte is XORed with its own position and with 170. The int result is cast
                // back to byte, so only the low 8 bits of the position matter: at position 1 the
                // mask is 1 ^ 170 = 171, and at position 256 it is 0 ^ 170 = 170, the same as at
                // position 0. Running the loop a second time would restore the masked bytes,
                // because XOR with the same value undoes itself.
                EncodedBytes[index] = (byte)(EncodedBytes[index] ^ index ^ 170);
            }
        }

        public static string GetString00()
        {
            // Slices sit back to back: each offset is the previous offset plus the previous count,
            // for example 0 + 53 = 53 for slot 1 and 53 + 37 = 90 for slot 2.
            return CachedStrings[0] ?? DecodeString(0, 0, 53);
        }

        public static string GetString01()
        {
            return CachedStrings[1] ?? DecodeString(1, 53, 37);
        }

        public static string GetString02()
        {
            return CachedStrings[2] ?? DecodeString(2, 90, 26);
        }

        public static string GetString03()
        {
            return CachedStrings[3] ?? DecodeString(3, 116, 18);
        }

        public static string GetString04()
        {
            return CachedStrings[4] ?? DecodeString(4, 134, 30);
        }

        public static string GetString05()
        {
            return CachedStrings[5] ?? DecodeString(5, 164, 30);
        }

        public static string GetString06()
        {
            return CachedStrings[6] ?? DecodeString(6, 194, 26);
        }

        public static string GetString07()
        {
            return CachedStrings[7] ?? DecodeString(7, 220, 19);
        }

        public static string GetString08()
        {
            return CachedStrings[8] ?? DecodeString(8, 239, 11);
        }

        public static string GetString09()
        {
            // This is the longest slice, 102 bytes from offset 250. UTF-8 can use several bytes
            // per character, so the returned string may have fewer than 102 characters.
            return CachedStrings[9] ?? DecodeString(9, 250, 102);
        }

        public static string GetString10()
        {
            return CachedStrings[10] ?? DecodeString(10, 352, 11);
        }

        public static string GetString11()
        {
            return CachedStrings[11] ?? DecodeString(11, 363, 15);
        }

        public static string GetString12()
        {
            return CachedStrings[12] ?? DecodeString(12, 378, 11);
        }

        public static string GetString13()
        {
            return CachedStrings[13] ?? DecodeString(13, 389, 24);
        }

        public static string GetString14()
        {
            return CachedStrings[14] ?? DecodeString(14, 413, 23);
        }

        public static string GetString15()
        {
            return CachedStrings[15] ?? DecodeString(15, 436, 15);
        }

        public static string GetString16()
        {
            return CachedStrings[16] ?? DecodeString(16, 451, 40);
        }

        public static string GetString17()
        {
            return CachedStrings[17] ?? DecodeString(17, 491, 26);
        }

        public static string GetString18()
        {
            return CachedStrings[18] ?? DecodeString(18, 517, 27);
        }

        public static string GetString19()
        {
            return CachedStrings[19] ?? DecodeString(19, 544, 24);
        }

        public static string GetString20()
        {
            return CachedStrings[20] ?? DecodeString(20, 568, 46);
        }

        public static string GetString21()
        {
            return CachedStrings[21] ?? DecodeString(21, 614, 37);
        }

        public static string GetString22()
        {
            return CachedStrings[22] ?? DecodeString(22, 651, 28);
        }

        public static string GetString23()
        {
            return CachedStrings[23] ?? DecodeString(23, 679, 54);
        }

        public static string GetString24()
        {
            return CachedStrings[24] ?? DecodeString(24, 733, 22);
        }

        public static string GetString25()
        {
            return CachedStrings[25] ?? DecodeString(25, 755, 27);
        }

        public static string GetString26()
        {
            return CachedStrings[26] ?? DecodeString(26, 782, 37);
        }

        public static string GetString27()
        {
            // Slot 27 ends at 819 + 7 = 826, which is exactly where slot 28's single byte starts.
            return CachedStrings[27] ?? DecodeString(27, 819, 7);
        }

        public static string GetString28()
        {
            // A one-byte slice decodes to a single character: an ASCII-range byte as itself, or a
            // lone byte of 128 or above as a replacement character.
            return CachedStrings[28] ?? DecodeString(28, 826, 1);
        }

        public static string GetString29()
        {
            return CachedStrings[29] ?? DecodeString(29, 827, 26);
        }

        public static string GetString30()
        {
            return CachedStrings[30] ?? DecodeString(30, 853, 23);
        }

        public static string GetString31()
        {
            return CachedStrings[31] ?? DecodeString(31, 876, 24);
        }

        public static string GetString32()
        {
            return CachedStrings[32] ?? DecodeString(32, 900, 19);
        }

        public static string GetString33()
        {
            return CachedStrings[33] ?? DecodeString(33, 919, 38);
        }

        public static string GetString34()
        {
            return CachedStrings[34] ?? DecodeString(34, 957, 12);
        }

        public static string GetString35()
        {
            // This last slice ends at 969 + 49 = 1018. Adding a string means appending bytes after
            // that point, growing CachedStrings and adding an accessor with the next slot number.
            return CachedStrings[35] ?? DecodeString(35, 969, 49);
        }
    }
}
