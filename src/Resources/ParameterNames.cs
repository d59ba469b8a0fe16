/*
 * Serves a fixed table of 99 strings through parameterless accessors. The static constructor
 * unmasks one byte array in place. On its first call, each accessor decodes its own UTF-8 slice of
 * that array into a cache slot, and it returns the cached string on every later call. An
 * accessor's index picks its cache slot, while its offset and length pick its bytes. The slices
 * are laid end to end, so each offset equals the previous offset plus the previous length. The
 * shown callers use Message64 in ParameterSetDelta and Message93 to Message98 in ParameterFactory.
 */
namespace Resources
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Holds only static members; all of its state is in the two static arrays below.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class ParameterNames
    {
        /// <summary>
        /// After the static constructor runs, this holds the unmasked UTF-8 bytes of every string
        /// back to back, and accessors read slices of it by offset and length.
        /// </summary>
        internal static byte[] encodedBytes;

        /// <summary>
        /// One slot per accessor, indexed 0 to 98; a null slot means that string has not been read
        /// yet, so Decode fills it on first use.
        /// </summary>
        internal static String[] stringCache;

        /// <summary>
        /// Runs once, before the first access to any member of the class, so every accessor reads
        /// bytes that are already unmasked.
        /// </summary>
        static ParameterNames()
        {
            // The size 99 is the highest accessor index, 98, plus one; an added accessor with
            // index 99 would need a larger array, or its first call throws
            // IndexOutOfRangeException.
            ParameterNames.stringCache = new String[99];
            // Stored masked; the loop below turns each byte back into its UTF-8 value in place.
            ParameterNames.encodedBytes = new byte[] { 150, 236, 193, 221, 218, 202, 222, 223, 205, 208, 212, 159, 225, 206, 208, 209, 223, 201, 202, 214, 205, 203, 146, 218, 192, 209, 247, 195, 215, 195, 221, 219, 237, 171, 216, 251, 235, 249, 229, 232, 245, 163, 198, 238, 244, 234, 170, 226, 232, 249, 223, 235, 255, 235, 245, 243, 245, 179, 192, 227, 243, 225, 253, 240, 157, 203, 161, 154, 129, 193, 139, 159, 128, 199, 163, 148, 149, 147, 139, 136, 188, 148, 138, 148, 174, 158, 136, 149, 177, 156, 158, 133, 153, 130, 134, 179, 165, 185, 165, 237, 153, 170, 190, 166, 177, 183, 175, 167, 160, 139, 161, 164, 190, 178, 182, 190, 155, 187, 187, 184, 129, 186, 170, 180, 149, 162, 167, 161, 69, 70, 111, 91, 71, 75, 123, 68, 70, 87, 72, 117, 73, 83, 69, 73, 125, 73, 81, 93, 105, 86, 88, 73, 90, 112, 69, 66, 66, 88, 89, 114, 120, 98, 108, 69, 107, 97, 107, 121, 106, 80, 116, 96, 116, 115, 72, 96, 116, 124, 108, 113, 89, 109, 117, 121, 90, 118, 121, 118, 126, 99, 83, 103, 3, 15, 63, 0, 10, 27, 4, 42, 16, 10, 4, 45, 3, 9, 3, 13, 14, 54, 29, 10, 22, 40, 21, 25, 6, 27, 54, 24, 26, 27, 17, 7, 7, 46, 59, 33, 25, 38, 40, 57, 42, 14, 33, 40, 40, 5, 33, 36, 55, 29, 55, 43, 51, 16, 44, 41, 59, 60, 62, 20, 56, 54, 54, 57, 207, 231, 205, 200, 202, 198, 194, 202, 231, 199, 199, 196, 244, 194, 212, 201, 219, 216, 221, 255, 215, 211, 208, 216, 192, 242, 222, 213, 229, 194, 196, 197, 229, 249, 252, 219, 225, 235, 255, 222, 251, 238, 237, 228, 242, 245, 253, 215, 245, 255, 213, 248, 247, 241, 207, 228, 255, 254, 245, 229, 228, 238, 198, 250, 142, 173, 129, 133, 130, 138, 158, 168, 134, 132, 133, 181, 142, 142, 135, 142, 148, 158, 139, 138, 179, 158, 149, 147, 160, 156, 148, 165, 158, 158, 151, 158, 164, 174, 187, 186, 136, 166, 160, 161, 167, 177, 146, 174, 162, 147, 172, 172, 185, 176, 182, 188, 173, 172, 154, 175, 179, 190, 181, 133, 190, 190, 183, 190, 68, 78, 91, 90, 107, 65, 77, 79, 78, 70, 109, 68, 85, 79, 119, 92, 87, 89, 87, 85, 121, 94, 76, 110, 91, 73, 85, 116, 88, 86, 86, 89, 111, 76, 122, 96, 106, 78, 127, 89, 103, 123, 116, 116, 116, 98, 65, 97, 125, 126, 90, 120, 109, 122, 84, 88, 118, 116, 117, 83, 119, 100, 113, 67, 47, 15, 15, 12, 40, 94, 36, 40, 6, 4, 5, 39, 87, 49, 33, 1, 29, 30, 62, 75, 50, 26, 26, 9, 58, 54, 20, 22, 19, 49, 70, 57, 47, 45, 60, 31, 11, 43, 43, 40, 4, 113, 18, 40, 33, 47, 48, 13, 31, 63, 63, 60, 24, 109, 14, 52, 53, 59, 36, 7, 19, 51, 51, 48, 236, 152, 228, 204, 200, 219, 228, 232, 198, 196, 197, 231, 149, 235, 193, 195, 206, 237, 253, 221, 217, 218, 250, 142, 241, 214, 222, 197, 211, 197, 252, 240, 238, 236, 237, 207, 189, 221, 229, 234, 234, 247, 214, 196, 226, 224, 225, 195, 169, 201, 241, 254, 246, 235, 212, 214, 243, 253, 228, 244, 166, 166, 203, 165, 161, 138, 134, 157, 139, 223, 221, 178, 211, 168, 129, 143, 146, 130, 212, 212, 165, 201, 179, 152, 144, 139, 153, 205, 192, 172, 192, 186, 151, 153, 128, 144, 250, 249, 151, 248, 133, 174, 162, 185, 167, 243, 242, 158, 244, 140, 165, 171, 174, 190, 232, 234, 129, 239, 151, 188, 188, 167, 181, 225, 226, 136, 228, 158, 75, 69, 92, 76, 30, 26, 115, 28, 105, 66, 78, 85, 67, 23, 18, 122, 11, 112, 89, 87, 74, 90, 12, 10, 109, 2, 123, 80, 88, 67, 81, 5, 50, 84, 57, 66, 111, 97, 120, 104, 50, 59, 95, 51, 77, 102, 106, 113, 127, 43, 33, 70, 44, 84, 125, 115, 102, 118, 33, 33, 73, 37, 95, 116, 4, 31, 13, 88, 95, 48, 94, 38, 3, 13, 20, 4, 87, 85, 59, 87, 49, 26, 22, 13, 27, 78, 79, 34, 64, 87, 55, 36, 63, 51, 32, 26, 62, 42, 36, 14, 60, 38, 40, 1, 39, 45, 39, 53, 46, 20, 33, 44, 46, 62, 120, 104, 111, 113, 108, 109, 97, 100, 112, 121, 5, 101, 103, 96, 224, 249, 129, 255, 203, 221, 223, 196, 205, 205, 144, 224, 196, 212, 208, 196, 212, 223, 254, 204, 219, 211, 208, 206, 198, 210, 213, 211, 211, 246, 214, 198, 254, 234, 230, 237, 218, 253, 237, 234, 241, 247, 225, 228, 228, 226, 197, 235, 238, 233, 241, 237, 234, 236, 247, 252, 252, 231, 245, 220, 247, 228, 247, 253, 143, 133, 155, 144, 131, 141, 131, 129, 177, 154, 141, 181, 148, 134, 131, 150, 142, 154, 157, 155, 155, 168, 175, 187, 135, 150, 156, 157, 133, 131, 149, 144, 168, 174, 138, 187, 171, 166, 184, 168, 243, 129, 178, 164, 175, 179, 161, 247, 150, 186, 189, 183, 185, 186, 237, 145, 179, 182, 190, 182, 179, 229, 150, 167, 79, 66, 92, 76, 111, 65, 88, 95, 75, 87, 84, 82, 77, 70, 74, 81, 95, 125, 74, 92, 87, 121, 83, 79, 95, 119, 81, 69, 126, 88, 81, 93, 111, 89, 105, 97, 99, 106, 98, 74, 103, 112, 97, 108, 114, 101, 118, 96, 115, 111, 125, 74, 106, 126, 114, 121, 115, 97, 116, 86, 115, 100, 117, 120, 30, 7, 9, 12, 0, 8, 9, 62, 22, 2, 14, 5, 7, 21, 0, 34, 19, 15, 12, 28, 12, 62, 16, 14, 38, 22, 8, 5, 3, 5, 35, 38, 11, 37, 60, 59, 39, 59, 56, 62, 41, 34, 46, 53, 35, 10, 37, 49, 63, 41, 49, 56, 50, 8, 15, 15, 51, 59, 61, 52, 56, 4, 49, 57, 207, 200, 220, 204, 202, 238, 231, 254, 219, 206, 230, 212, 195, 203, 200, 214, 206, 218, 221, 219, 219, 235, 221, 200, 193, 208, 216, 247, 195, 210, 216, 217, 249, 255, 233, 236, 236, 234, 216, 255, 227, 228, 243, 245, 231, 226, 230, 224, 206, 226, 232, 252, 201, 204, 200, 239, 243, 244, 227, 229, 247, 242, 246, 240, 173, 153, 129, 141, 157, 185, 141, 159, 139, 130, 130, 141, 131, 148, 165, 174, 169, 143, 138, 144, 144, 152, 168, 143, 139, 211, 132, 158, 214, 149, 129, 156, 166, 175, 232, 174, 188, 166, 168, 237, 173, 161, 170, 164, 165, 179, 176, 164, 168, 188, 189, 173, 154, 176, 191, 168, 191, 182, 190, 165, 160, 182, 166, 188, 75, 73, 68, 76, 93, 70, 66, 94, 71, 81, 84, 113, 73, 78, 74, 81, 125, 73, 81, 93, 30, 80, 94, 87, 87, 80, 68, 17, 94, 86, 71, 21, 104, 110, 109, 103, 46, 109, 121, 100, 110, 119, 84, 105, 99, 39, 109, 107, 105, 126, 106, 109, 62, 111, 115, 116, 124, 103, 48, 124, 99, 100, 96, 53, 8, 14, 72, 37, 45, 60, 64, 77, 44, 12, 4, 4, 85, 35, 68, 10, 8, 91, 53, 22, 26, 26, 16, 43, 23, 1, 4, 20, 14 };
            // Unmasks in place, so the array changes exactly once and no masked copy is kept;
            // running the loop a second time would mask it again, because XOR with the same value
            // undoes itself.
            for (int i = 0; i < ParameterNames.encodedBytes.Length; ++i)
            {
                // Each byte is XORed with its own position and with 0xAA. The result is an int,
                // and the byte cast keeps its low 8 bits, so the position counts only modulo 256.
                // Example: positions 5 and 261 both use the mask 5 ^ 0xAA = 0xAF.
                ParameterNames.encodedBytes[i] = (byte)(ParameterNames.encodedBytes[i] ^ i ^ 0xAA);
            }
        }

        /// <summary>
        /// Every accessor follows this pattern: return the slot if it is set, otherwise decode.
        /// Message0 reads bytes 0 to 11 into slot 0, and the next slice starts at 12.
        /// </summary>
        public static String Message0() => ParameterNames.stringCache[0] ?? ParameterNames.Decode(0, 0, 12);
        /// <summary>
        /// Offset 12 is Message0's offset 0 plus its length 12. Every later offset follows the same
        /// rule, so changing one length means shifting every offset after it.
        /// </summary>
        public static String Message1() => ParameterNames.stringCache[1] ?? ParameterNames.Decode(1, 12, 14);
        public static String Message2() => ParameterNames.stringCache[2] ?? ParameterNames.Decode(2, 26, 24);
        public static String Message3() => ParameterNames.stringCache[3] ?? ParameterNames.Decode(3, 50, 23);
        public static String Message4() => ParameterNames.stringCache[4] ?? ParameterNames.Decode(4, 73, 15);
        public static String Message5() => ParameterNames.stringCache[5] ?? ParameterNames.Decode(5, 88, 11);
        public static String Message6() => ParameterNames.stringCache[6] ?? ParameterNames.Decode(6, 99, 10);
        public static String Message7() => ParameterNames.stringCache[7] ?? ParameterNames.Decode(7, 109, 15);
        /// <summary>
        /// Host uses slot 8 and sits between Message7 and Message9 in both slot order and byte
        /// order, and it behaves exactly like its neighbours.
        /// </summary>
        public static String Host() => ParameterNames.stringCache[8] ?? ParameterNames.Decode(8, 124, 15);
        public static String Message9() => ParameterNames.stringCache[9] ?? ParameterNames.Decode(9, 139, 14);
        public static String Message10() => ParameterNames.stringCache[10] ?? ParameterNames.Decode(10, 153, 16);
        public static String Message11() => ParameterNames.stringCache[11] ?? ParameterNames.Decode(11, 169, 11);
        public static String Message12() => ParameterNames.stringCache[12] ?? ParameterNames.Decode(12, 180, 10);
        public static String Message13() => ParameterNames.stringCache[13] ?? ParameterNames.Decode(13, 190, 9);
        public static String Message14() => ParameterNames.stringCache[14] ?? ParameterNames.Decode(14, 199, 10);
        public static String Message15() => ParameterNames.stringCache[15] ?? ParameterNames.Decode(15, 209, 15);
        public static String Message16() => ParameterNames.stringCache[16] ?? ParameterNames.Decode(16, 224, 13);
        public static String Message17() => ParameterNames.stringCache[17] ?? ParameterNames.Decode(17, 237, 14);
        public static String Message18() => ParameterNames.stringCache[18] ?? ParameterNames.Decode(18, 251, 17);
        /// <summary>
        /// Lengths count UTF-8 bytes, not characters, so a slice holding multi-byte characters
        /// yields a shorter string. A length that cuts a multi-byte character in two gives a
        /// replacement character instead.
        /// </summary>
        public static String Message19() => ParameterNames.stringCache[19] ?? ParameterNames.Decode(19, 268, 27);
        public static String Message20() => ParameterNames.stringCache[20] ?? ParameterNames.Decode(20, 295, 15);
        public static String Message21() => ParameterNames.stringCache[21] ?? ParameterNames.Decode(21, 310, 17);
        public static String Message22() => ParameterNames.stringCache[22] ?? ParameterNames.Decode(22, 327, 13);
        public static String Message23() => ParameterNames.stringCache[23] ?? ParameterNames.Decode(23, 340, 16);
        public static String Message24() => ParameterNames.stringCache[24] ?? ParameterNames.Decode(24, 356, 18);
        public static String Message25() => ParameterNames.stringCache[25] ?? ParameterNames.Decode(25, 374, 14);
        public static String Message26() => ParameterNames.stringCache[26] ?? ParameterNames.Decode(26, 388, 16);
        public static String Message27() => ParameterNames.stringCache[27] ?? ParameterNames.Decode(27, 404, 7);
        public static String Message28() => ParameterNames.stringCache[28] ?? ParameterNames.Decode(28, 411, 19);
        public static String Message29() => ParameterNames.stringCache[29] ?? ParameterNames.Decode(29, 430, 9);
        public static String Message30() => ParameterNames.stringCache[30] ?? ParameterNames.Decode(30, 439, 9);
        public static String Message31() => ParameterNames.stringCache[31] ?? ParameterNames.Decode(31, 448, 7);
        public static String Message32() => ParameterNames.stringCache[32] ?? ParameterNames.Decode(32, 455, 7);
        public static String Message33() => ParameterNames.stringCache[33] ?? ParameterNames.Decode(33, 462, 11);
        public static String Message34() => ParameterNames.stringCache[34] ?? ParameterNames.Decode(34, 473, 11);
        public static String Message35() => ParameterNames.stringCache[35] ?? ParameterNames.Decode(35, 484, 12);
        public static String Message36() => ParameterNames.stringCache[36] ?? ParameterNames.Decode(36, 496, 12);
        public static String Message37() => ParameterNames.stringCache[37] ?? ParameterNames.Decode(37, 508, 11);
        public static String Message38() => ParameterNames.stringCache[38] ?? ParameterNames.Decode(38, 519, 11);
        public static String Message39() => ParameterNames.stringCache[39] ?? ParameterNames.Decode(39, 530, 13);
        public static String Message40() => ParameterNames.stringCache[40] ?? ParameterNames.Decode(40, 543, 12);
        public static String Message41() => ParameterNames.stringCache[41] ?? ParameterNames.Decode(41, 555, 12);
        /// <summary>
        /// Message42 to Message59 each read 9 bytes, so their offsets step by 9 from 567 to 720.
        /// </summary>
        public static String Message42() => ParameterNames.stringCache[42] ?? ParameterNames.Decode(42, 567, 9);
        public static String Message43() => ParameterNames.stringCache[43] ?? ParameterNames.Decode(43, 576, 9);
        public static String Message44() => ParameterNames.stringCache[44] ?? ParameterNames.Decode(44, 585, 9);
        public static String Message45() => ParameterNames.stringCache[45] ?? ParameterNames.Decode(45, 594, 9);
        public static String Message46() => ParameterNames.stringCache[46] ?? ParameterNames.Decode(46, 603, 9);
        public static String Message47() => ParameterNames.stringCache[47] ?? ParameterNames.Decode(47, 612, 9);
        public static String Message48() => ParameterNames.stringCache[48] ?? ParameterNames.Decode(48, 621, 9);
        public static String Message49() => ParameterNames.stringCache[49] ?? ParameterNames.Decode(49, 630, 9);
        public static String Message50() => ParameterNames.stringCache[50] ?? ParameterNames.Decode(50, 639, 9);
        public static String Message51() => ParameterNames.stringCache[51] ?? ParameterNames.Decode(51, 648, 9);
        public static String Message52() => ParameterNames.stringCache[52] ?? ParameterNames.Decode(52, 657, 9);
        public static String Message53() => ParameterNames.stringCache[53] ?? ParameterNames.Decode(53, 666, 9);
        public static String Message54() => ParameterNames.stringCache[54] ?? ParameterNames.Decode(54, 675, 9);
        public static String Message55() => ParameterNames.stringCache[55] ?? ParameterNames.Decode(55, 684, 9);
        public static String Message56() => ParameterNames.stringCache[56] ?? ParameterNames.Decode(56, 693, 9);
        public static String Message57() => ParameterNames.stringCache[57] ?? ParameterNames.Decode(57, 702, 9);
        public static String Message58() => ParameterNames.stringCache[58] ?? ParameterNames.Decode(58, 711, 9);
        public static String Message59() => ParameterNames.stringCache[59] ?? ParameterNames.Decode(59, 720, 9);
        /// <summary>
        /// Message60 reads 5 bytes, 729 to 733, and ends where Message61 begins at 734.
        /// </summary>
        public static String Message60() => ParameterNames.stringCache[60] ?? ParameterNames.Decode(60, 729, 5);
        public static String Message61() => ParameterNames.stringCache[61] ?? ParameterNames.Decode(61, 734, 15);
        public static String Message62() => ParameterNames.stringCache[62] ?? ParameterNames.Decode(62, 749, 7);
        public static String Message63() => ParameterNames.stringCache[63] ?? ParameterNames.Decode(63, 756, 15);
        /// <summary>
        /// Length 0 reads no bytes, and offset 771 is where Message63 ends and Message65 begins, so
        /// this entry takes no space in the array. ParameterSetDelta compares Note and Tag against
        /// this value.
        /// </summary>
        public static String Message64() => ParameterNames.stringCache[64] ?? ParameterNames.Decode(64, 771, 0);
        /// <summary>
        /// Shares offset 771 with Message64 because the slice before it is empty.
        /// </summary>
        public static String Message65() => ParameterNames.stringCache[65] ?? ParameterNames.Decode(65, 771, 7);
        /// <summary>
        /// A single-byte slice at 778, so it always yields exactly one character.
        /// </summary>
        public static String Message66() => ParameterNames.stringCache[66] ?? ParameterNames.Decode(66, 778, 1);
        public static String Message67() => ParameterNames.stringCache[67] ?? ParameterNames.Decode(67, 779, 18);
        public static String Message68() => ParameterNames.stringCache[68] ?? ParameterNames.Decode(68, 797, 17);
        public static String Message69() => ParameterNames.stringCache[69] ?? ParameterNames.Decode(69, 814, 13);
        public static String Message70() => ParameterNames.stringCache[70] ?? ParameterNames.Decode(70, 827, 13);
        public static String Message71() => ParameterNames.stringCache[71] ?? ParameterNames.Decode(71, 840, 13);
        public static String Message72() => ParameterNames.stringCache[72] ?? ParameterNames.Decode(72, 853, 13);
        public static String Message73() => ParameterNames.stringCache[73] ?? ParameterNames.Decode(73, 866, 7);
        public static String Message74() => ParameterNames.stringCache[74] ?? ParameterNames.Decode(74, 873, 7);
        public static String Message75() => ParameterNames.stringCache[75] ?? ParameterNames.Decode(75, 880, 7);
        public static String Message76() => ParameterNames.stringCache[76] ?? ParameterNames.Decode(76, 887, 7);
        public static String Message77() => ParameterNames.stringCache[77] ?? ParameterNames.Decode(77, 894, 19);
        public static String Message78() => ParameterNames.stringCache[78] ?? ParameterNames.Decode(78, 913, 11);
        public static String Message79() => ParameterNames.stringCache[79] ?? ParameterNames.Decode(79, 924, 11);
        /// <summary>
        /// Message80 and Message81 read 20 bytes each, bytes 935 to 954 and 955 to 974.
        /// </summary>
        public static String Message80() => ParameterNames.stringCache[80] ?? ParameterNames.Decode(80, 935, 20);
        public static String Message81() => ParameterNames.stringCache[81] ?? ParameterNames.Decode(81, 955, 20);
        public static String Message82() => ParameterNames.stringCache[82] ?? ParameterNames.Decode(82, 975, 15);
        public static String Message83() => ParameterNames.stringCache[83] ?? ParameterNames.Decode(83, 990, 15);
        public static String Message84() => ParameterNames.stringCache[84] ?? ParameterNames.Decode(84, 1005, 8);
        public static String Message85() => ParameterNames.stringCache[85] ?? ParameterNames.Decode(85, 1013, 8);
        public static String Message86() => ParameterNames.stringCache[86] ?? ParameterNames.Decode(86, 1021, 10);
        public static String Message87() => ParameterNames.stringCache[87] ?? ParameterNames.Decode(87, 1031, 14);
        /// <summary>
        /// Message88 and Message19 are the longest slices apart from Message98, at 27 bytes each.
        /// </summary>
        public static String Message88() => ParameterNames.stringCache[88] ?? ParameterNames.Decode(88, 1045, 27);
        public static String Message89() => ParameterNames.stringCache[89] ?? ParameterNames.Decode(89, 1072, 4);
        public static String Message90() => ParameterNames.stringCache[90] ?? ParameterNames.Decode(90, 1076, 12);
        public static String Message91() => ParameterNames.stringCache[91] ?? ParameterNames.Decode(91, 1088, 14);
        public static String Message92() => ParameterNames.stringCache[92] ?? ParameterNames.Decode(92, 1102, 8);
        /// <summary>
        /// Written to the log at the start of every ParameterFactory Create call, before the
        /// argument checks, so it is logged even for calls that then throw.
        /// </summary>
        public static String Message93() => ParameterNames.stringCache[93] ?? ParameterNames.Decode(93, 1110, 24);
        /// <summary>
        /// Message94, Message95 and Message96 are passed as the paramName of ArgumentNullException
        /// when ParameterFactory gets a null document, parameter set or target, in that order.
        /// </summary>
        public static String Message94() => ParameterNames.stringCache[94] ?? ParameterNames.Decode(94, 1134, 14);
        public static String Message95() => ParameterNames.stringCache[95] ?? ParameterNames.Decode(95, 1148, 9);
        /// <summary>
        /// Message96 is also the paramName of the ArgumentException thrown for a target of an
        /// unsupported kind.
        /// </summary>
        public static String Message96() => ParameterNames.stringCache[96] ?? ParameterNames.Decode(96, 1157, 11);
        /// <summary>
        /// Logged after the target has been attached and the fragment created, just before
        /// ParameterFactory returns the handle.
        /// </summary>
        public static String Message97() => ParameterNames.stringCache[97] ?? ParameterNames.Decode(97, 1168, 26);
        /// <summary>
        /// The last slice, bytes 1194 to 1244, is the message of ParameterFactory's
        /// ArgumentException. The array must hold at least 1245 bytes, or this call throws.
        /// </summary>
        public static String Message98() => ParameterNames.stringCache[98] ?? ParameterNames.Decode(98, 1194, 51);

        /// <summary>
        /// Decodes one slice and fills its slot, without checking its arguments. An offset or
        /// length outside the array makes GetString throw ArgumentOutOfRangeException, and an index
        /// outside the cache throws IndexOutOfRangeException after decoding.
        /// </summary>
        private static String Decode(int index, int offset, int length)
        {
            // Encoding.UTF8 replaces invalid byte sequences with U+FFFD instead of throwing, so a
            // wrong slice gives garbled text rather than an exception.
            String text = Encoding.UTF8.GetString(ParameterNames.encodedBytes, offset, length);
            // Storing before returning is what lets later calls skip decoding. Concurrent first
            // calls may each decode and store, but they store strings with equal content.
            ParameterNames.stringCache[index] = text;
            // Returns the string just cached, so later calls of the same accessor get this same
            // object unless two first calls raced.
            return text;
        }
    }
}
