/*
 * Holds a table of 82 UTF-8 strings, stored as XOR-masked bytes, and returns each one by number
 * through its own getter. The static constructor allocates the cache and unmasks the whole byte
 * table in place before any getter can run. Each getter checks its cache slot first. Only while
 * that slot is still null does it call Decode with its fixed offset and length, and Decode reads
 * the slice, stores the string and returns it. The slices sit back to back, each starting where
 * the previous one ends, so the getters and the table must change together.
 */
namespace Strings
{
    using global::System;
    using global::System.Text;

    internal class Labels
    {
        /// <summary>
        /// Holds masked bytes until the static constructor runs and plain UTF-8 afterwards. Decode
        /// reads the array as it stands, so any write to this internal field changes what later
        /// first calls return.
        /// </summary>
        internal static byte[] EncodedBytes;
        /// <summary>
        /// Has one slot per getter, indexed 0 to 81. A null slot means the string has not been
        /// decoded yet, and a filled slot is returned directly by later calls without touching
        /// EncodedBytes.
        /// </summary>
        internal static string[] CachedStrings;
        /// <summary>
        /// Turns the bytes from offset to offset + length - 1 into a string, caches it under index
        /// and returns it. Length counts bytes, not characters, so a multi-byte UTF-8 character
        /// leaves the string shorter than length. If offset and length run past the end of the
        /// array, Encoding.GetString throws ArgumentOutOfRangeException and nothing is cached.
        /// </summary>
        static string Decode(int index, int offset, int length)
        {
            string value = Encoding.UTF8.GetString(EncodedBytes, offset, length);
            // Storing the string before returning it is what lets the getter's ?? skip Decode on
            // the next call; Decode itself never reads the slot.
            CachedStrings[index] = value;
            return value;
        }
        /// <summary>
        /// Offset 0 and length 28 take bytes 0 to 27. Once the slot holds a string, ?? returns it
        /// and Decode is not called again.
        /// </summary>
        public static string GetString0() { return CachedStrings[0] ?? Decode(0, 0, 28); }
        /// <summary>
        /// Offset 28 is 0 + 28, where GetString0's slice ends; every later offset follows the same
        /// rule of previous offset plus previous length.
        /// </summary>
        public static string GetString1() { return CachedStrings[1] ?? Decode(1, 28, 24); }
        /// <summary>
        /// Starts at 52, which is 28 + 24 from the slice before.
        /// </summary>
        public static string GetString2() { return CachedStrings[2] ?? Decode(2, 52, 15); }
        /// <summary>
        /// 67 = 52 + 15; this slice takes bytes 67 to 83.
        /// </summary>
        public static string GetString3() { return CachedStrings[3] ?? Decode(3, 67, 17); }
        /// <summary>
        /// 84 + 16 = 100, the offset where GetString5 and GetString6 both begin.
        /// </summary>
        public static string GetString4() { return CachedStrings[4] ?? Decode(4, 84, 16); }
        /// <summary>
        /// Length 0 gives an empty string, which is not null, so it is cached on the first call.
        /// Its offset of 100 is shared with GetString6 because a zero-length slice takes up no
        /// bytes.
        /// </summary>
        public static string GetString5() { return CachedStrings[5] ?? Decode(5, 100, 0); }
        /// <summary>
        /// Also starts at 100, since 100 + 0 = 100 from GetString5.
        /// </summary>
        public static string GetString6() { return CachedStrings[6] ?? Decode(6, 100, 26); }
        /// <summary>
        /// 126 = 100 + 26; eight bytes, 126 to 133.
        /// </summary>
        public static string GetString7() { return CachedStrings[7] ?? Decode(7, 126, 8); }
        public static string GetString8() { return CachedStrings[8] ?? Decode(8, 134, 4); }
        public static string GetString9() { return CachedStrings[9] ?? Decode(9, 138, 10); }
        /// <summary>
        /// At 85 bytes this is the second-longest slice; it ends at 232, so GetString11 starts at
        /// 233.
        /// </summary>
        public static string GetString10() { return CachedStrings[10] ?? Decode(10, 148, 85); }
        public static string GetString11() { return CachedStrings[11] ?? Decode(11, 233, 8); }
        /// <summary>
        /// A 38-byte slice from 241 to 278; 241 = 233 + 8.
        /// </summary>
        public static string GetString12() { return CachedStrings[12] ?? Decode(12, 241, 38); }
        public static string GetString13() { return CachedStrings[13] ?? Decode(13, 279, 9); }
        public static string GetString14() { return CachedStrings[14] ?? Decode(14, 288, 15); }
        /// <summary>
        /// Fifty bytes, 303 to 352; the next offset, 353, is 303 + 50.
        /// </summary>
        public static string GetString15() { return CachedStrings[15] ?? Decode(15, 303, 50); }
        public static string GetString16() { return CachedStrings[16] ?? Decode(16, 353, 34); }
        public static string GetString17() { return CachedStrings[17] ?? Decode(17, 387, 8); }
        public static string GetString18() { return CachedStrings[18] ?? Decode(18, 395, 10); }
        public static string GetString19() { return CachedStrings[19] ?? Decode(19, 405, 7); }
        public static string GetString20() { return CachedStrings[20] ?? Decode(20, 412, 16); }
        public static string GetString21() { return CachedStrings[21] ?? Decode(21, 428, 10); }
        public static string GetString22() { return CachedStrings[22] ?? Decode(22, 438, 15); }
        public static string GetString23() { return CachedStrings[23] ?? Decode(23, 453, 12); }
        public static string GetString24() { return CachedStrings[24] ?? Decode(24, 465, 14); }
        /// <summary>
        /// 479 = 465 + 14; its 29 bytes end at 507.
        /// </summary>
        public static string GetString25() { return CachedStrings[25] ?? Decode(25, 479, 29); }
        public static string GetString26() { return CachedStrings[26] ?? Decode(26, 508, 20); }
        public static string GetString27() { return CachedStrings[27] ?? Decode(27, 528, 19); }
        /// <summary>
        /// 38 bytes from 547 to 584, so GetString29 starts at 585.
        /// </summary>
        public static string GetString28() { return CachedStrings[28] ?? Decode(28, 547, 38); }
        public static string GetString29() { return CachedStrings[29] ?? Decode(29, 585, 14); }
        public static string GetString30() { return CachedStrings[30] ?? Decode(30, 599, 30); }
        /// <summary>
        /// 48 bytes, 629 to 676; 629 = 599 + 30.
        /// </summary>
        public static string GetString31() { return CachedStrings[31] ?? Decode(31, 629, 48); }
        public static string GetString32() { return CachedStrings[32] ?? Decode(32, 677, 33); }
        public static string GetString33() { return CachedStrings[33] ?? Decode(33, 710, 21); }
        public static string GetString34() { return CachedStrings[34] ?? Decode(34, 731, 16); }
        public static string GetString35() { return CachedStrings[35] ?? Decode(35, 747, 15); }
        public static string GetString36() { return CachedStrings[36] ?? Decode(36, 762, 18); }
        /// <summary>
        /// 780 = 762 + 18 from GetString36.
        /// </summary>
        public static string GetString37() { return CachedStrings[37] ?? Decode(37, 780, 16); }
        public static string GetString38() { return CachedStrings[38] ?? Decode(38, 796, 12); }
        public static string GetString39() { return CachedStrings[39] ?? Decode(39, 808, 10); }
        public static string GetString40() { return CachedStrings[40] ?? Decode(40, 818, 12); }
        public static string GetString41() { return CachedStrings[41] ?? Decode(41, 830, 8); }
        public static string GetString42() { return CachedStrings[42] ?? Decode(42, 838, 11); }
        public static string GetString43() { return CachedStrings[43] ?? Decode(43, 849, 15); }
        /// <summary>
        /// Three bytes, 864 to 866; the string can have fewer than three characters when the bytes
        /// form one multi-byte character.
        /// </summary>
        public static string GetString44() { return CachedStrings[44] ?? Decode(44, 864, 3); }
        public static string GetString45() { return CachedStrings[45] ?? Decode(45, 867, 28); }
        public static string GetString46() { return CachedStrings[46] ?? Decode(46, 895, 27); }
        public static string GetString47() { return CachedStrings[47] ?? Decode(47, 922, 8); }
        /// <summary>
        /// A one-byte slice always decodes to exactly one character: the ASCII character when the
        /// byte is below 0x80, otherwise the replacement character that Encoding.UTF8 substitutes
        /// for an invalid sequence.
        /// </summary>
        public static string GetString48() { return CachedStrings[48] ?? Decode(48, 930, 1); }
        public static string GetString49() { return CachedStrings[49] ?? Decode(49, 931, 26); }
        public static string GetString50() { return CachedStrings[50] ?? Decode(50, 957, 16); }
        /// <summary>
        /// Another one-byte slice at 973, so GetString52 begins at 974.
        /// </summary>
        public static string GetString51() { return CachedStrings[51] ?? Decode(51, 973, 1); }
        public static string GetString52() { return CachedStrings[52] ?? Decode(52, 974, 15); }
        /// <summary>
        /// One byte at 989; GetString54 follows at 990.
        /// </summary>
        public static string GetString53() { return CachedStrings[53] ?? Decode(53, 989, 1); }
        /// <summary>
        /// Two bytes form either one two-byte UTF-8 character or two single-byte ones, so the
        /// string has one or two characters.
        /// </summary>
        public static string GetString54() { return CachedStrings[54] ?? Decode(54, 990, 2); }
        /// <summary>
        /// The first of three one-byte slices in a row, at 992, 993 and 994, each cached in its own
        /// slot.
        /// </summary>
        public static string GetString55() { return CachedStrings[55] ?? Decode(55, 992, 1); }
        public static string GetString56() { return CachedStrings[56] ?? Decode(56, 993, 1); }
        public static string GetString57() { return CachedStrings[57] ?? Decode(57, 994, 1); }
        /// <summary>
        /// 995 + 3 = 998, where the two-byte GetString59 begins.
        /// </summary>
        public static string GetString58() { return CachedStrings[58] ?? Decode(58, 995, 3); }
        public static string GetString59() { return CachedStrings[59] ?? Decode(59, 998, 2); }
        /// <summary>
        /// Seven bytes, 1000 to 1006.
        /// </summary>
        public static string GetString60() { return CachedStrings[60] ?? Decode(60, 1000, 7); }
        public static string GetString61() { return CachedStrings[61] ?? Decode(61, 1007, 3); }
        public static string GetString62() { return CachedStrings[62] ?? Decode(62, 1010, 8); }
        /// <summary>
        /// One byte at 1018; the four two-byte slices after it start at 1019, 1021, 1023 and 1025.
        /// </summary>
        public static string GetString63() { return CachedStrings[63] ?? Decode(63, 1018, 1); }
        public static string GetString64() { return CachedStrings[64] ?? Decode(64, 1019, 2); }
        public static string GetString65() { return CachedStrings[65] ?? Decode(65, 1021, 2); }
        public static string GetString66() { return CachedStrings[66] ?? Decode(66, 1023, 2); }
        public static string GetString67() { return CachedStrings[67] ?? Decode(67, 1025, 2); }
        /// <summary>
        /// 1027 + 6 = 1033, the start of GetString69.
        /// </summary>
        public static string GetString68() { return CachedStrings[68] ?? Decode(68, 1027, 6); }
        public static string GetString69() { return CachedStrings[69] ?? Decode(69, 1033, 4); }
        public static string GetString70() { return CachedStrings[70] ?? Decode(70, 1037, 6); }
        /// <summary>
        /// 52 bytes, 1043 to 1094; 1043 = 1037 + 6.
        /// </summary>
        public static string GetString71() { return CachedStrings[71] ?? Decode(71, 1043, 52); }
        /// <summary>
        /// 55 bytes from 1095 to 1149.
        /// </summary>
        public static string GetString72() { return CachedStrings[72] ?? Decode(72, 1095, 55); }
        public static string GetString73() { return CachedStrings[73] ?? Decode(73, 1150, 24); }
        public static string GetString74() { return CachedStrings[74] ?? Decode(74, 1174, 9); }
        /// <summary>
        /// 1183 = 1174 + 9; its 29 bytes end at 1211.
        /// </summary>
        public static string GetString75() { return CachedStrings[75] ?? Decode(75, 1183, 29); }
        public static string GetString76() { return CachedStrings[76] ?? Decode(76, 1212, 11); }
        public static string GetString77() { return CachedStrings[77] ?? Decode(77, 1223, 14); }
        public static string GetString78() { return CachedStrings[78] ?? Decode(78, 1237, 22); }
        /// <summary>
        /// At 104 bytes, the longest slice, covering 1259 to 1362; 1259 = 1237 + 22.
        /// </summary>
        public static string GetString79() { return CachedStrings[79] ?? Decode(79, 1259, 104); }
        /// <summary>
        /// 1363 = 1259 + 104.
        /// </summary>
        public static string GetString80() { return CachedStrings[80] ?? Decode(80, 1363, 12); }
        /// <summary>
        /// The last slice covers bytes 1375 to 1394, so the table must hold at least 1395 bytes for
        /// this getter to succeed.
        /// </summary>
        public static string GetString81() { return CachedStrings[81] ?? Decode(81, 1375, 20); }

        /// <summary>
        /// Runs once, before the first access to any static member of Labels, so every getter sees
        /// CachedStrings allocated and EncodedBytes already unmasked.
        /// </summary>
        static Labels()
        {
            // 82 slots match GetString0 to GetString81. A getter with a higher index would throw
            // IndexOutOfRangeException, so adding a getter means growing this array.
            CachedStrings = new string[82];
            // Stored in masked form; the loop below turns it into the UTF-8 bytes that Decode
            // slices.
            EncodedBytes = new byte[] { 227, 229, 235, 232, 234, 129, 225, 200, 214, 194, 204, 241, 212, 200, 138, 230, 251, 255, 150, 235, 219, 204, 211, 200, 192, 208, 213, 194, 213, 216, 218, 193, 248, 228, 228,
 250, 209, 235, 229, 235, 228, 230, 242, 228, 232, 243, 210, 228, 246, 238, 253, 234, 202, 254, 254, 241, 247, 219, 245, 240, 242, 242, 230, 198, 131, 145, 141, 189, 143, 141,
 128, 136, 170, 134, 129, 133, 131, 149, 183, 156, 151, 153, 151, 149, 170, 158, 158, 145, 151, 187, 149, 144, 146, 146, 134, 163, 171, 167, 189, 172, 157, 170, 160, 168, 161,
 183, 147, 168, 168, 160, 168, 160, 149, 185, 178, 188, 189, 171, 159, 178, 188, 167, 162, 190, 186, 136, 144, 186, 73, 94, 69, 76, 64, 91, 124, 76, 69, 70, 98, 64, 69, 76, 67,
 87, 85, 78, 86, 93, 17, 118, 114, 126, 115, 119, 30, 124, 83, 67, 85, 89, 90, 121, 103, 39, 77, 78, 72, 54, 97, 108, 109, 113, 105, 105, 97, 107, 110, 52, 109, 112, 49, 124,
 115, 115, 102, 97, 127, 125, 101, 56, 112, 122, 9, 30, 5, 12, 0, 27, 28, 31, 7, 21, 9, 4, 17, 72, 0, 10, 25, 14, 21, 28, 16, 11, 12, 15, 23, 5, 25, 20, 1, 20, 27, 27, 62, 57,
 39, 37, 96, 55, 45, 32, 46, 16, 37, 53, 102, 17, 37, 55, 41, 30, 42, 43, 49, 45, 124, 50, 49, 48, 37, 35, 36, 50, 48, 117, 206, 222, 218, 192, 192, 200, 140, 201, 205, 192, 213,
 204, 195, 201, 208, 133, 217, 215, 215, 202, 215, 209, 219, 203, 215, 193, 195, 197, 211, 212, 223, 193, 226, 226, 236, 236, 174, 235, 229, 224, 231, 237, 243, 232, 233, 233,
 247, 196, 244, 187, 253, 235, 236, 240, 238, 189, 253, 240, 243, 228, 228, 242, 240, 181, 157, 131, 129, 133, 139, 207, 143, 159, 135, 130, 148, 136, 136, 128, 196, 145, 146,
 158, 216, 141, 155, 146, 140, 221, 150, 156, 147, 132, 155, 146, 154, 129, 228, 130, 134, 138, 143, 139, 226, 128, 167, 183, 161, 173, 150, 181, 171, 235, 153, 154, 156, 247,
 146, 182, 190, 175, 179, 161, 169, 255, 144, 184, 184, 177, 79, 89, 91, 109, 71, 65, 110, 66, 78, 87, 83, 101, 79, 73, 103, 74, 79, 73, 89, 94, 91, 123, 85, 83, 124, 70, 68,
 66, 114, 94, 90, 102, 126, 106, 102, 109, 111, 125, 104, 93, 99, 113, 116, 114, 66, 110, 106, 82, 123, 104, 112, 124, 108, 108, 85, 110, 125, 81, 117, 112, 100, 126, 122, 114,
 40, 4, 4, 29, 29, 38, 31, 2, 38, 12, 23, 4, 10, 55, 13, 11, 9, 50, 11, 22, 57, 13, 19, 18, 4, 22, 20, 33, 31, 25, 7, 60, 57, 36, 15, 59, 59, 45, 14, 34, 46, 55, 51, 22, 47,
 51, 44, 13, 63, 35, 57, 62, 49, 49, 15, 50, 49, 56, 53, 37, 31, 36, 59, 18, 216, 222, 202, 235, 193, 195, 216, 222, 245, 202, 212, 201, 245, 203, 203, 209, 243, 200, 215, 241,
 219, 199, 221, 218, 221, 221, 248, 212, 215, 211, 246, 218, 230, 255, 251, 192, 253, 224, 196, 232, 250, 226, 231, 238, 232, 207, 225, 228, 254, 217, 247, 245, 234, 236, 203,
 244, 230, 251, 214, 248, 248, 242, 196, 252, 158, 136, 128, 189, 134, 157, 137, 140, 134, 170, 147, 142, 174, 130, 156, 132, 157, 148, 150, 183, 139, 139, 143, 180, 129, 156,
 184, 148, 142, 150, 147, 154, 164, 133, 189, 189, 189, 152, 165, 185, 170, 128, 172, 160, 171, 183, 173, 171, 189, 139, 185, 171, 170, 150, 175, 178, 154, 182, 168, 176, 177,
 184, 186, 155, 95, 95, 91, 126, 71, 91, 68, 110, 78, 66, 77, 81, 79, 73, 67, 117, 91, 73, 76, 120, 80, 91, 122, 84, 92, 86, 96, 88, 66, 84, 92, 97, 98, 121, 109, 104, 106, 70,
 127, 98, 74, 102, 120, 96, 97, 104, 106, 75, 111, 111, 107, 78, 119, 107, 116, 91, 123, 125, 117, 65, 127, 99, 119, 125, 62, 3, 26, 12, 15, 11, 37, 30, 13, 43, 5, 25, 7, 0, 11,
 11, 41, 20, 27, 18, 27, 11, 62, 18, 30, 7, 3, 56, 5, 24, 36, 29, 35, 39, 36, 32, 62, 60, 14, 34, 46, 55, 51, 8, 53, 40, 23, 41, 53, 47, 44, 60, 58, 29, 51, 49, 38, 32, 25, 34,
 57, 4, 37, 32, 203, 217, 205, 225, 203, 206, 200, 239, 205, 207, 212, 210, 239, 212, 203, 246, 206, 218, 214, 221, 223, 205, 216, 237, 211, 193, 196, 194, 255, 196, 219, 225,
 235, 251, 237, 251, 222, 230, 226, 254, 203, 240, 239, 214, 231, 244, 236, 224, 232, 232, 220, 246, 253, 234, 241, 248, 252, 231, 215, 228, 255, 243, 240, 250, 137, 158, 133,
 140, 128, 155, 160, 166, 177, 188, 161, 163, 181, 169, 177, 169, 182, 174, 136, 157, 159, 139, 153, 171, 147, 129, 153, 144, 148, 155, 145, 134, 250, 229, 248, 138, 161, 161,
 162, 168, 161, 183, 175, 179, 153, 151, 165, 183, 191, 181, 172, 134, 152, 173, 189, 186, 191, 182, 190, 165, 137, 158, 176, 150, 69, 69, 70, 76, 77, 91, 67, 95, 125, 96, 72,
 72, 74, 67, 123, 99, 72, 90, 95, 84, 91, 81, 72, 98, 123, 87, 117, 67, 68, 88, 70, 15, 42, 80, 85, 78, 124, 96, 121, 125, 34, 109, 97, 108, 99, 39, 103, 100, 116, 117, 119, 109,
 62, 125, 121, 61, 119, 126, 96, 101, 111, 73, 60, 59, 64, 66, 52, 26, 70, 51, 8, 22, 83, 79, 29, 72, 66, 71, 10, 10, 90, 13, 25, 11, 94, 30, 8, 9, 19, 16, 24, 20, 18, 92, 89,
 93, 99, 102, 96, 96, 100, 103, 102, 101, 47, 38, 33, 50, 51, 53, 33, 34, 63, 47, 60, 48, 45, 43, 61, 51, 49, 54, 114, 125, 116, 19, 12, 17, 243, 239, 242, 197, 203, 193, 203,
 217, 202, 215, 199, 196, 210, 252, 140, 140, 152, 151, 229, 250, 209, 211, 201, 208, 220, 192, 144, 210, 217, 194, 218, 193, 170, 230, 253, 250, 250, 175, 238, 232, 162, 230,
 241, 244, 231, 235, 164, 241, 245, 187, 236, 241, 251, 191, 242, 232, 255, 241, 245, 227, 182, 248, 242, 181, 130, 142, 137, 141, 139, 157, 159, 162, 140, 134, 192, 142, 128,
 199, 144, 141, 159, 219, 138, 150, 137, 140, 220, 149, 147, 133, 149, 209, 155, 152, 134, 144, 234, 168, 173, 165, 162, 188, 236, 185, 170, 162, 174, 225, 178, 175, 161, 229,
 185, 180, 180, 172, 179, 177, 175, 253, 188, 166, 189, 179, 179, 165, 128, 189, 79, 11, 90, 70, 89, 92, 12, 64, 77, 81, 69, 1, 82, 79, 69, 75, 26, 87, 81, 84, 87, 75, 104,
 92, 80, 95, 85, 103, 95, 82, 67, 97, 98, 110, 40, 125, 111, 109, 96, 104, 34, 98, 108, 115, 99, 102, 96, 124, 58, 114, 118, 112, 106, 118, 125, 113, 123, 105, 117, 117, 37, 83,
 68, 74, 43, 41, 59, 39, 59, 35, 32, 57, 7, 27, 20, 35, 10, 8, 7, 14, 41, 15, 1, 21, 27, 59, 21, 14, 19, 17, 28, 20, 18, 35, 17, 13, 62, 9, 36, 38, 45, 36, 31, 57, 59, 47, 37,
 49, 39, 36, 47, 127, 117, 116, 57, 41, 46, 51, 53, 62, 51, 39, 57, 62, 56, 109, 120, 121, 134, 132, 225, 231, 237, 238, 232, 131, 239, 198, 212, 192, 202, 247, 214, 202, 148,
 248, 249, 253, 133, 220, 211, 208, 194, 220, 222, 212, 216, 195, 155, 224, 227, 164, 203, 230, 224, 251, 254, 226, 238, 240, 175, 213, 231, 229, 232, 224, 181, 216, 253, 245,
 242, 236, 179, 220, 240, 224, 228, 227, 247, 244, 224, 252, 133, 133, 155, 198, 173, 138, 128, 129, 177, 151, 153, 141, 131, 148, 202, 157, 155, 150, 148, 173, 155, 135, 136,
 191, 157, 139, 163, 133, 143, 155, 145, 177, 163, 184, 169, 171, 162, 170, 168, 153, 167, 187, 180, 131, 169, 191, 151, 177, 163, 183, 189 };

            // Each byte is XORed with index ^ 0xAA. The operands are ints here and the byte cast
            // keeps the low 8 bits, so the effective mask is (index & 0xFF) ^ 0xAA: 0xAA at index
            // 0, 0xAB at index 1, and 0xAA again at index 256. XOR undoes itself, so running this
            // loop a second time would bring back the masked bytes. It must run exactly once,
            // before any call to Decode.
            for (int index = 0; index < EncodedBytes.Length; index++)
                EncodedBytes[index] = (byte)(EncodedBytes[index] ^ index ^ 0xAA);
        }
    }
}
