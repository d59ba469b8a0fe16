/*
 * Holds 42 strings packed into one byte array and hands each one out through its own numbered
 * accessor. The static constructor runs once and XORs every byte in place with its index and 170,
 * so from then on the array holds UTF-8 bytes. Each LookupStringN reads slot N of a cache array;
 * if the slot is null it calls Decode with that slot, a start offset and a byte count, and Decode
 * turns that slice into a string and stores it. Later calls then return the stored string without
 * decoding again. The slices lie back to back, each starting where the previous slot's ends, from
 * offset 0 up to offset 1154.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Localization {
    /// <summary>
    /// Only static fields are declared, so these layout and character-set settings have no instance
    /// data to act on.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    internal class StringPool {
        /// <summary>
        /// Starts out XOR-encoded and is rewritten in place by the static constructor, so every
        /// slice read by Decode sees the transformed bytes and no encoded copy is kept.
        /// </summary>
        internal static byte[] encodedBytes;
        /// <summary>
        /// One entry per accessor, indexed 0 to 41; a null entry means that slot has not been
        /// decoded yet.
        /// </summary>
        internal static string[] decodedCache;

        /// <summary>
        /// Runs once, before the first access to either field or to any accessor, so no accessor
        /// can read the array before it has been transformed.
        /// </summary>
        static StringPool() {
            // Sized 42 to match LookupString0 through LookupString41; a slot number of 42 or more
            // would throw IndexOutOfRangeException.
            StringPool.decodedCache = new string[42];
            StringPool.encodedBytes = new byte[] { 245, 232, 218, 204, 207, 219, 201, 233, 199, 207, 197, 198, 199, 211, 193, 236, 244, 248, 249, 253, 144, 242, 217, 201, 211, 223, 224, 195, 217, 153, 228, 217, 255, 236, 225, 231, 253, 161, 206, 232, 227, 238, 243, 175, 210, 245, 237, 232, 180, 201, 253, 234, 241, 234, 238, 254, 247, 224, 211, 249, 247, 249, 243, 240, 186, 153, 135, 143, 135, 131, 137, 175, 151, 151, 148, 142, 136, 179, 129, 157, 142, 191, 151, 183, 145, 139, 175, 149, 157, 132, 190, 158, 130, 146, 181, 146, 171, 162, 166, 132, 171, 188, 191, 172, 165, 166, 132, 174, 136, 168, 176, 144, 169, 190, 143, 171, 177, 177, 187, 156, 188, 180, 188, 180, 159, 186, 181, 178, 79, 98, 70, 95, 75, 93, 88, 105, 75, 81, 69, 66, 82, 78, 75, 75, 119, 94, 76, 88, 82, 109, 83, 89, 65, 96, 85, 93, 83, 84, 64, 92, 101, 101, 75, 102, 96, 123, 126, 98, 110, 84, 105, 111, 98, 104, 115, 67, 117, 105, 117, 90, 127, 111, 104, 116, 125, 125, 93, 120, 98, 101, 113, 65, 24, 2, 5, 4, 7, 1, 11, 63, 11, 1, 2, 14, 8, 37, 17, 17, 14, 20, 22, 45, 27, 7, 8, 48, 29, 1, 21, 51, 3, 3, 0, 26, 36, 31, 45, 49, 58, 29, 35, 41, 21, 42, 52, 41, 41, 50, 48, 23, 53, 46, 54, 61, 29, 42, 40, 50, 39, 39, 21, 41, 53, 50, 36, 33, 195, 196, 198, 253, 220, 198, 193, 236, 206, 207, 226, 196, 199, 202, 215, 241, 213, 220, 221, 205, 214, 218, 206, 239, 219, 209, 210, 222, 216, 245, 193, 193, 254, 228, 230, 221, 235, 247, 248, 217, 240, 234, 237, 195, 227, 230, 233, 215, 243, 249, 250, 246, 240, 221, 233, 233, 230, 252, 254, 197, 243, 239, 224, 193, 152, 130, 133, 171, 151, 191, 128, 140, 140, 134, 173, 142, 130, 130, 173, 136, 155, 156, 157, 173, 140, 150, 145, 191, 139, 160, 133, 131, 144, 150, 151, 144, 135, 164, 172, 172, 135, 162, 173, 170, 167, 151, 178, 168, 171, 170, 173, 171, 189, 139, 185, 171, 191, 178, 185, 169, 183, 161, 163, 146, 185, 185, 160, 167, 69, 71, 127, 64, 64, 75, 67, 90, 100, 76, 82, 76, 101, 70, 84, 81, 83, 84, 86, 109, 76, 86, 81, 110, 71, 65, 86, 80, 85, 82, 103, 80, 102, 110, 107, 125, 103, 96, 98, 78, 109, 109, 116, 115, 105, 107, 72, 100, 120, 126, 116, 77, 123, 103, 104, 73, 96, 122, 125, 70, 121, 101, 127, 101, 6, 10, 6, 12, 61, 10, 0, 8, 1, 23, 9, 14, 8, 36, 11, 11, 14, 9, 23, 21, 50, 30, 30, 24, 30, 39, 21, 9, 2, 34, 7, 16, 29, 57, 39, 39, 41, 14, 34, 42, 46, 38, 9, 44, 39, 32, 33, 127, 117, 18, 22, 26, 31, 27, 114, 16, 55, 39, 49, 61, 6, 37, 59, 123, 250, 199, 221, 206, 199, 193, 223, 131, 224, 198, 193, 204, 213, 137, 240, 215, 211, 214, 131, 218, 209, 210, 204, 210, 220, 214, 222, 197, 153, 194, 221, 154, 233, 228, 230, 253, 252, 224, 224, 254, 173, 238, 239, 229, 227, 244, 225, 233, 255, 248, 236, 246, 236, 176, 241, 242, 246, 246, 227, 244, 250, 242, 247, 225, 133, 153, 139, 134, 128, 155, 158, 130, 142, 205, 152, 128, 139, 139, 173, 145, 159, 150, 139, 170, 155, 147, 153, 158, 134, 150, 148, 179, 147, 129, 145, 153, 158, 185, 161, 164, 131, 170, 184, 172, 174, 145, 175, 165, 133, 168, 169, 168, 187, 181, 188, 138, 170, 190, 168, 184, 129, 135, 145, 147, 134, 133, 155, 147, 99, 103, 124, 91, 87, 15, 88, 66, 2, 64, 82, 68, 71, 83, 65, 5, 87, 82, 76, 75, 91, 31, 72, 79, 91, 94, 93, 88, 88, 80, 121, 92, 126, 121, 109, 41, 122, 125, 101, 96, 111, 106, 110, 102, 38, 100, 101, 107, 121, 126, 116, 124, 122, 92, 110, 120, 115, 103, 117, 49, 123, 126, 96, 103, 15, 75, 28, 27, 7, 2, 1, 4, 12, 4, 64, 20, 21, 2, 68, 18, 8, 20, 22, 30, 94, 30, 18, 26, 30, 22, 61, 24, 2, 5, 17, 85, 62, 57, 33, 36, 35, 38, 34, 42, 98, 32, 50, 36, 39, 51, 33, 33, 23, 50, 44, 43, 59, 127, 40, 47, 59, 62, 61, 56, 56, 48, 116, 51, 195, 197, 193, 218, 198, 202, 200, 141, 215, 205, 197, 217, 214, 194, 199, 209, 223, 223, 212, 192, 144, 159, 232, 207, 219, 222, 144, 213, 217, 210, 199, 219, 173, 255, 168, 225, 239, 249, 233, 173, 240, 230, 243, 244, 234, 243, 247, 192, 232, 233, 247, 235, 190, 240, 255, 254, 231, 225, 226, 244, 242, 183, 249, 252, 158, 153, 141, 201, 154, 157, 133, 128, 143, 138, 142, 134, 198, 132, 150, 128, 155, 143, 145, 150, 144, 171, 142, 148, 159, 158, 149, 159, 214, 150, 129, 147, 234, 140, 173, 161, 188, 186, 162, 170, 248, 227, 205, 203, 128, 166, 167, 160, 142, 169, 177, 180, 147, 186, 168, 188, 190, 129, 191, 181, 149, 184, 185, 184, 75, 69, 76, 122, 90, 78, 88, 72, 113, 87, 65, 67, 6, 74, 77, 81, 26, 104, 76, 88, 92, 31, 72, 79, 91, 94, 93, 84, 88, 100, 64, 84, 104, 123, 122, 102, 104, 102, 96, 45, 117, 192, 164, 105, 106, 98, 106, 81, 104, 98, 56, 109, 113, 63, 127, 111, 119, 114, 100, 116, 54, 113, 117, 118, 15, 75, 28, 27, 7, 2, 1, 4, 12, 4, 38, 0, 5, 2, 68, 17, 8, 18, 21, 20, 23, 17, 27, 93, 17, 18, 30, 18, 19, 27, 17, 17, 12, 42, 43, 44, 110, 59, 62, 36, 47, 46, 41, 47, 33, 103, 39, 55, 63, 58, 44, 48, 49, 49, 124, 42, 59, 39, 56, 113, 63, 57, 34, 48, 216, 216, 205, 137, 202, 198, 222, 200, 193, 215, 201, 206, 200, 225, 197, 198, 223, 155, 204, 203, 215, 210, 209, 212, 220, 212, 144, 210, 196, 210, 213, 193, 239, 239, 206, 232, 237, 234, 172, 249, 240, 234, 237, 236, 239, 233, 227, 165, 249, 233, 253, 248, 234, 246, 243, 243, 178, 245, 249, 255, 255, 228, 252, 240, 142, 203, 157, 135, 139, 151, 156, 136, 129, 151, 133, 133, 138, 158, 202, 197, 174, 137, 145, 148, 147, 150, 146, 154, 210, 129, 149, 130, 131, 155, 128, 134, 234, 165, 167, 189, 238, 169, 163, 184, 172, 167, 148, 179, 175, 170, 137, 160, 174, 186, 180, 139, 177, 187, 159, 178, 191, 190, 177, 191, 178, 132, 160, 180, 94, 78 };
            // The pass covers the whole array exactly once; applying the same XOR a second time
            // would undo it, so it must not be repeated.
            for (int i = 0; i < (int)StringPool.encodedBytes.Length; i++) {
                // The key depends on position: the int result of byte ^ i ^ 170 is cast to byte,
                // so only the low 8 bits of i count. At i = 300 the low byte of i is 44, so that
                // byte is XORed with 44 ^ 170 = 134.
                StringPool.encodedBytes[i] = (byte)(StringPool.encodedBytes[i] ^ i ^ 170);
            }
        }

        /// <summary>
        /// i is the cache slot, j the start offset and k the byte count. k counts bytes, not
        /// characters, so a slice that holds multi-byte UTF-8 sequences gives a shorter string. A
        /// slice that runs past the array end makes GetString throw, and then nothing is cached.
        /// </summary>
        private static String Decode(int i, int j, int k) {
            String str = Encoding.UTF8.GetString(StringPool.encodedBytes, j, k);
            // Storing the string before returning it means the next call for slot i takes the
            // cache path in its accessor.
            StringPool.decodedCache[i] = str;
            return str;
        }

        /// <summary>
        /// Every accessor has this shape: read the slot, decode if it is null, otherwise return
        /// what is cached. Two threads that miss at the same moment each decode the slice and store
        /// equal strings, and the later write replaces the earlier one.
        /// </summary>
        public static String LookupString0() {
            String str = StringPool.decodedCache[0];
            if (str == null) {
                // Bytes 0 to 14, the first slice in the array.
                return StringPool.Decode(0, 0, 15);
            }
            // Cache hit: the same string instance that an earlier call decoded.
            return str;
        }

        public static String LookupString1() {
            String str = StringPool.decodedCache[1];
            if (str == null) {
                // Bytes 15 to 57, starting right where slot 0's 15 bytes end.
                return StringPool.Decode(1, 15, 43);
            }
            return str;
        }

        public static String LookupString2() {
            String str = StringPool.decodedCache[2];
            if (str == null) {
                // Bytes 58 to 80.
                return StringPool.Decode(2, 58, 23);
            }
            return str;
        }

        public static String LookupString3() {
            String str = StringPool.decodedCache[3];
            if (str == null) {
                // Bytes 81 to 105.
                return StringPool.Decode(3, 81, 25);
            }
            return str;
        }

        public static String LookupString4() {
            String str = StringPool.decodedCache[4];
            if (str == null) {
                // Bytes 106 to 128.
                return StringPool.Decode(4, 106, 23);
            }
            return str;
        }

        public static String LookupString5() {
            String str = StringPool.decodedCache[5];
            if (str == null) {
                // Bytes 129 to 143.
                return StringPool.Decode(5, 129, 15);
            }
            return str;
        }

        public static String LookupString6() {
            String str = StringPool.decodedCache[6];
            if (str == null) {
                // Bytes 144 to 185.
                return StringPool.Decode(6, 144, 42);
            }
            return str;
        }

        public static String LookupString7() {
            String str = StringPool.decodedCache[7];
            if (str == null) {
                // Bytes 186 to 214.
                return StringPool.Decode(7, 186, 29);
            }
            return str;
        }

        public static String LookupString8() {
            String str = StringPool.decodedCache[8];
            if (str == null) {
                // Bytes 215 to 228.
                return StringPool.Decode(8, 215, 14);
            }
            return str;
        }

        public static String LookupString9() {
            String str = StringPool.decodedCache[9];
            if (str == null) {
                // Bytes 229 to 258.
                return StringPool.Decode(9, 229, 30);
            }
            return str;
        }

        public static String LookupString10() {
            String str = StringPool.decodedCache[10];
            if (str == null) {
                // Bytes 259 to 294.
                return StringPool.Decode(10, 259, 36);
            }
            return str;
        }

        public static String LookupString11() {
            String str = StringPool.decodedCache[11];
            if (str == null) {
                // Bytes 295 to 318.
                return StringPool.Decode(11, 295, 24);
            }
            return str;
        }

        public static String LookupString12() {
            String str = StringPool.decodedCache[12];
            if (str == null) {
                // Bytes 319 to 338.
                return StringPool.Decode(12, 319, 20);
            }
            return str;
        }

        public static String LookupString13() {
            String str = StringPool.decodedCache[13];
            if (str == null) {
                // Bytes 339 to 360.
                return StringPool.Decode(13, 339, 22);
            }
            return str;
        }

        public static String LookupString14() {
            String str = StringPool.decodedCache[14];
            if (str == null) {
                // Bytes 361 to 402.
                return StringPool.Decode(14, 361, 42);
            }
            return str;
        }

        public static String LookupString15() {
            String str = StringPool.decodedCache[15];
            if (str == null) {
                // Bytes 403 to 438.
                return StringPool.Decode(15, 403, 36);
            }
            return str;
        }

        public static String LookupString16() {
            String str = StringPool.decodedCache[16];
            if (str == null) {
                // Bytes 439 to 476.
                return StringPool.Decode(16, 439, 38);
            }
            return str;
        }

        public static String LookupString17() {
            String str = StringPool.decodedCache[17];
            if (str == null) {
                // Bytes 477 to 494.
                return StringPool.Decode(17, 477, 18);
            }
            return str;
        }

        public static String LookupString18() {
            String str = StringPool.decodedCache[18];
            if (str == null) {
                // A count of zero gives an empty string, which is not null, so after the first
                // call this slot is also served from the cache.
                return StringPool.Decode(18, 495, 0);
            }
            return str;
        }

        public static String LookupString19() {
            String str = StringPool.decodedCache[19];
            if (str == null) {
                // Shares offset 495 with slot 18 because that slice is empty; this one takes only
                // the single byte at 495.
                return StringPool.Decode(19, 495, 1);
            }
            return str;
        }

        public static String LookupString20() {
            String str = StringPool.decodedCache[20];
            if (str == null) {
                // Bytes 496 to 589, the longest of the 42 slices at 94 bytes.
                return StringPool.Decode(20, 496, 94);
            }
            return str;
        }

        public static String LookupString21() {
            String str = StringPool.decodedCache[21];
            if (str == null) {
                // Bytes 590 to 594.
                return StringPool.Decode(21, 590, 5);
            }
            return str;
        }

        public static String LookupString22() {
            String str = StringPool.decodedCache[22];
            if (str == null) {
                // Bytes 595 to 602.
                return StringPool.Decode(22, 595, 8);
            }
            return str;
        }

        public static String LookupString23() {
            String str = StringPool.decodedCache[23];
            if (str == null) {
                // Bytes 603 to 631.
                return StringPool.Decode(23, 603, 29);
            }
            return str;
        }

        public static String LookupString24() {
            String str = StringPool.decodedCache[24];
            if (str == null) {
                // Bytes 632 to 641.
                return StringPool.Decode(24, 632, 10);
            }
            return str;
        }

        public static String LookupString25() {
            String str = StringPool.decodedCache[25];
            if (str == null) {
                // Bytes 642 to 669.
                return StringPool.Decode(25, 642, 28);
            }
            return str;
        }

        public static String LookupString26() {
            String str = StringPool.decodedCache[26];
            if (str == null) {
                // Bytes 670 to 692.
                return StringPool.Decode(26, 670, 23);
            }
            return str;
        }

        public static String LookupString27() {
            String str = StringPool.decodedCache[27];
            if (str == null) {
                // Bytes 693 to 729.
                return StringPool.Decode(27, 693, 37);
            }
            return str;
        }

        public static String LookupString28() {
            String str = StringPool.decodedCache[28];
            if (str == null) {
                // Bytes 730 to 751.
                return StringPool.Decode(28, 730, 22);
            }
            return str;
        }

        public static String LookupString29() {
            String str = StringPool.decodedCache[29];
            if (str == null) {
                // Bytes 752 to 814.
                return StringPool.Decode(29, 752, 63);
            }
            return str;
        }

        public static String LookupString30() {
            String str = StringPool.decodedCache[30];
            if (str == null) {
                // Bytes 815 to 852.
                return StringPool.Decode(30, 815, 38);
            }
            return str;
        }

        public static String LookupString31() {
            String str = StringPool.decodedCache[31];
            if (str == null) {
                // Bytes 853 to 873.
                return StringPool.Decode(31, 853, 21);
            }
            return str;
        }

        public static String LookupString32() {
            String str = StringPool.decodedCache[32];
            if (str == null) {
                // Just two bytes, at 874 and 875.
                return StringPool.Decode(32, 874, 2);
            }
            return str;
        }

        public static String LookupString33() {
            String str = StringPool.decodedCache[33];
            if (str == null) {
                // Bytes 876 to 903.
                return StringPool.Decode(33, 876, 28);
            }
            return str;
        }

        public static String LookupString34() {
            String str = StringPool.decodedCache[34];
            if (str == null) {
                // Bytes 904 to 924.
                return StringPool.Decode(34, 904, 21);
            }
            return str;
        }

        public static String LookupString35() {
            String str = StringPool.decodedCache[35];
            if (str == null) {
                // Bytes 925 to 942.
                return StringPool.Decode(35, 925, 18);
            }
            return str;
        }

        public static String LookupString36() {
            String str = StringPool.decodedCache[36];
            if (str == null) {
                // Bytes 943 to 969.
                return StringPool.Decode(36, 943, 27);
            }
            return str;
        }

        public static String LookupString37() {
            String str = StringPool.decodedCache[37];
            if (str == null) {
                // Bytes 970 to 991.
                return StringPool.Decode(37, 970, 22);
            }
            return str;
        }

        public static String LookupString38() {
            String str = StringPool.decodedCache[38];
            if (str == null) {
                // Bytes 992 to 1036.
                return StringPool.Decode(38, 992, 45);
            }
            return str;
        }

        public static String LookupString39() {
            String str = StringPool.decodedCache[39];
            if (str == null) {
                // Bytes 1037 to 1057.
                return StringPool.Decode(39, 1037, 21);
            }
            return str;
        }

        public static String LookupString40() {
            String str = StringPool.decodedCache[40];
            if (str == null) {
                // Bytes 1058 to 1129, 72 bytes long.
                return StringPool.Decode(40, 1058, 72);
            }
            return str;
        }

        public static String LookupString41() {
            String str = StringPool.decodedCache[41];
            if (str == null) {
                // Last slice, bytes 1130 to 1153, so every slot reads within the first 1154 bytes
                // of the array.
                return StringPool.Decode(41, 1130, 24);
            }
            return str;
        }
    }
}
