using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security.Permissions;
using System.Text;

namespace App.Settings.Localization
{
	/// <summary>
	/// Fixed texts held as one UTF-8 byte block. Each GetStringN reads its own slice once, stores
	/// the string in cache[N] and returns the stored copy on later calls.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class StringTable
	{
		/// <summary>
		/// After the static constructor finishes, this holds the plain UTF-8 bytes of every text
		/// back to back. The slices have no separators, so each getter must know its own offset and
		/// length.
		/// </summary>
		internal static byte[] encodedData;
        /// <summary>
        /// Has one slot per getter (106). A null slot means that text has not been decoded yet.
        /// </summary>
        internal static string[] cache;

        /// <summary>
        /// The offset and length count bytes, not characters. A slice must begin and end on whole
        /// UTF-8 sequences, or the decoder puts replacement characters at the cut. The index
        /// chooses which cache slot is filled and must match the getter that calls this.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            string text = Encoding.UTF8.GetString(StringTable.encodedData, offset, length);
            // If two threads make the first request at the same time, both decode and both store
            // an equal string here. Whichever writes last wins, and the text is the same either
            // way.
            StringTable.cache[index] = text;
            return text;
        }

        public static string GetString0()
        {
            // The slices follow each other with no gaps: each offset is the previous offset plus
            // the previous length. For example, 0 + 3 = 3 for the next text, and 3 + 2 = 5 for the
            // one after. Changing one length means shifting every later offset.
            return StringTable.cache[0] ?? Decode(0, 0, 3);
        }

        public static string GetString1()
        {
            return StringTable.cache[1] ?? Decode(1, 3, 2);
        }

        public static string GetString2()
        {
            return StringTable.cache[2] ?? Decode(2, 5, 1);
        }

        public static string GetString3()
        {
            return StringTable.cache[3] ?? Decode(3, 6, 16);
        }

        public static string GetString4()
        {
            return StringTable.cache[4] ?? Decode(4, 22, 38);
        }

        public static string GetString5()
        {
            return StringTable.cache[5] ?? Decode(5, 60, 17);
        }

        public static string GetString6()
        {
            return StringTable.cache[6] ?? Decode(6, 77, 18);
        }

        public static string GetString7()
        {
            return StringTable.cache[7] ?? Decode(7, 95, 1);
        }

        public static string GetString8()
        {
            return StringTable.cache[8] ?? Decode(8, 96, 4);
        }

        public static string GetString9()
        {
            return StringTable.cache[9] ?? Decode(9, 100, 1);
        }

        public static string GetString10()
        {
            return StringTable.cache[10] ?? Decode(10, 101, 4);
        }

        public static string GetString11()
        {
            return StringTable.cache[11] ?? Decode(11, 105, 1);
        }

        public static string GetString12()
        {
            return StringTable.cache[12] ?? Decode(12, 106, 8);
        }

        public static string GetString13()
        {
            return StringTable.cache[13] ?? Decode(13, 114, 1);
        }

        public static string GetString14()
        {
            return StringTable.cache[14] ?? Decode(14, 115, 3);
        }

        public static string GetString15()
        {
            return StringTable.cache[15] ?? Decode(15, 118, 1);
        }

        public static string GetString16()
        {
            return StringTable.cache[16] ?? Decode(16, 119, 3);
        }

        public static string GetString17()
        {
            return StringTable.cache[17] ?? Decode(17, 122, 1);
        }

        public static string GetString18()
        {
            return StringTable.cache[18] ?? Decode(18, 123, 7);
        }

        public static string GetString19()
        {
            return StringTable.cache[19] ?? Decode(19, 130, 1);
        }

        public static string GetString20()
        {
            return StringTable.cache[20] ?? Decode(20, 131, 7);
        }

        public static string GetString21()
        {
            return StringTable.cache[21] ?? Decode(21, 138, 20);
        }

        public static string GetString22()
        {
            return StringTable.cache[22] ?? Decode(22, 158, 12);
        }

        public static string GetString23()
        {
            return StringTable.cache[23] ?? Decode(23, 170, 14);
        }

        public static string GetString24()
        {
            return StringTable.cache[24] ?? Decode(24, 184, 9);
        }

        public static string GetString25()
        {
            return StringTable.cache[25] ?? Decode(25, 193, 19);
        }

        public static string GetString26()
        {
            return StringTable.cache[26] ?? Decode(26, 212, 6);
        }

        public static string GetString27()
        {
            return StringTable.cache[27] ?? Decode(27, 218, 19);
        }

        public static string GetString28()
        {
            return StringTable.cache[28] ?? Decode(28, 237, 17);
        }

        public static string GetString29()
        {
            return StringTable.cache[29] ?? Decode(29, 254, 5);
        }

        public static string GetString30()
        {
            return StringTable.cache[30] ?? Decode(30, 259, 19);
        }

        public static string GetString31()
        {
            return StringTable.cache[31] ?? Decode(31, 278, 2);
        }

        public static string GetString32()
        {
            return StringTable.cache[32] ?? Decode(32, 280, 11);
        }

        public static string GetString33()
        {
            return StringTable.cache[33] ?? Decode(33, 291, 2);
        }

        public static string GetString34()
        {
            return StringTable.cache[34] ?? Decode(34, 293, 2);
        }

        public static string GetString35()
        {
            return StringTable.cache[35] ?? Decode(35, 295, 10);
        }

        public static string GetString36()
        {
            return StringTable.cache[36] ?? Decode(36, 305, 11);
        }

        public static string GetString37()
        {
            return StringTable.cache[37] ?? Decode(37, 316, 11);
        }

        public static string GetString38()
        {
            // This length is 0, so this text decodes to an empty string. The next text also starts
            // at 327 because nothing is used here. The empty string is not null, so after the
            // first call it is served from the cache.
            return StringTable.cache[38] ?? Decode(38, 327, 0);
        }

        public static string GetString39()
        {
            // Starts at the same offset as the zero-length entry before it, which is consistent
            // with the rule that each offset is the previous offset plus the previous length.
            return StringTable.cache[39] ?? Decode(39, 327, 7);
        }

        public static string GetString40()
        {
            return StringTable.cache[40] ?? Decode(40, 334, 12);
        }

        public static string GetString41()
        {
            return StringTable.cache[41] ?? Decode(41, 346, 8);
        }

        public static string GetString42()
        {
            return StringTable.cache[42] ?? Decode(42, 354, 6);
        }

        public static string GetString43()
        {
            return StringTable.cache[43] ?? Decode(43, 360, 7);
        }

        public static string GetString44()
        {
            return StringTable.cache[44] ?? Decode(44, 367, 11);
        }

        public static string GetString45()
        {
            return StringTable.cache[45] ?? Decode(45, 378, 8);
        }

        public static string GetString46()
        {
            return StringTable.cache[46] ?? Decode(46, 386, 5);
        }

        public static string GetString47()
        {
            return StringTable.cache[47] ?? Decode(47, 391, 5);
        }

        public static string GetString48()
        {
            return StringTable.cache[48] ?? Decode(48, 396, 8);
        }

        public static string GetString49()
        {
            return StringTable.cache[49] ?? Decode(49, 404, 19);
        }

        public static string GetString50()
        {
            return StringTable.cache[50] ?? Decode(50, 423, 16);
        }

        public static string GetString51()
        {
            return StringTable.cache[51] ?? Decode(51, 439, 8);
        }

        public static string GetString52()
        {
            return StringTable.cache[52] ?? Decode(52, 447, 8);
        }

        public static string GetString53()
        {
            return StringTable.cache[53] ?? Decode(53, 455, 9);
        }

        public static string GetString54()
        {
            return StringTable.cache[54] ?? Decode(54, 464, 2);
        }

        public static string GetString55()
        {
            return StringTable.cache[55] ?? Decode(55, 466, 17);
        }

        public static string GetString56()
        {
            return StringTable.cache[56] ?? Decode(56, 483, 4);
        }

        public static string GetString57()
        {
            return StringTable.cache[57] ?? Decode(57, 487, 9);
        }

        public static string GetString58()
        {
            return StringTable.cache[58] ?? Decode(58, 496, 9);
        }

        public static string GetString59()
        {
            return StringTable.cache[59] ?? Decode(59, 505, 9);
        }

        public static string GetString60()
        {
            return StringTable.cache[60] ?? Decode(60, 514, 4);
        }

        public static string GetString61()
        {
            return StringTable.cache[61] ?? Decode(61, 518, 9);
        }

        public static string GetString62()
        {
            return StringTable.cache[62] ?? Decode(62, 527, 9);
        }

        public static string GetString63()
        {
            return StringTable.cache[63] ?? Decode(63, 536, 9);
        }

        public static string GetString64()
        {
            return StringTable.cache[64] ?? Decode(64, 545, 9);
        }

        public static string GetString65()
        {
            return StringTable.cache[65] ?? Decode(65, 554, 9);
        }

        public static string GetString66()
        {
            return StringTable.cache[66] ?? Decode(66, 563, 12);
        }

        public static string GetString67()
        {
            return StringTable.cache[67] ?? Decode(67, 575, 9);
        }

        public static string GetString68()
        {
            return StringTable.cache[68] ?? Decode(68, 584, 9);
        }

        public static string GetString69()
        {
            return StringTable.cache[69] ?? Decode(69, 593, 12);
        }

        public static string GetString70()
        {
            return StringTable.cache[70] ?? Decode(70, 605, 15);
        }

        public static string GetString71()
        {
            return StringTable.cache[71] ?? Decode(71, 620, 16);
        }

        public static string GetString72()
        {
            return StringTable.cache[72] ?? Decode(72, 636, 10);
        }

        public static string GetString73()
        {
            return StringTable.cache[73] ?? Decode(73, 646, 10);
        }

        public static string GetString74()
        {
            return StringTable.cache[74] ?? Decode(74, 656, 6);
        }

        public static string GetString75()
        {
            return StringTable.cache[75] ?? Decode(75, 662, 16);
        }

        public static string GetString76()
        {
            return StringTable.cache[76] ?? Decode(76, 678, 13);
        }

        public static string GetString77()
        {
            return StringTable.cache[77] ?? Decode(77, 691, 12);
        }

        public static string GetString78()
        {
            return StringTable.cache[78] ?? Decode(78, 703, 2);
        }

        public static string GetString79()
        {
            return StringTable.cache[79] ?? Decode(79, 705, 5);
        }

        public static string GetString80()
        {
            return StringTable.cache[80] ?? Decode(80, 710, 5);
        }

        public static string GetString81()
        {
            return StringTable.cache[81] ?? Decode(81, 715, 12);
        }

        public static string GetString82()
        {
            return StringTable.cache[82] ?? Decode(82, 727, 11);
        }

        public static string GetString83()
        {
            return StringTable.cache[83] ?? Decode(83, 738, 5);
        }

        public static string GetString84()
        {
            return StringTable.cache[84] ?? Decode(84, 743, 2);
        }

        public static string GetString85()
        {
            return StringTable.cache[85] ?? Decode(85, 745, 16);
        }

        public static string GetString86()
        {
            return StringTable.cache[86] ?? Decode(86, 761, 16);
        }

        public static string GetString87()
        {
            return StringTable.cache[87] ?? Decode(87, 777, 15);
        }

        public static string GetString88()
        {
            return StringTable.cache[88] ?? Decode(88, 792, 8);
        }

        public static string GetString89()
        {
            return StringTable.cache[89] ?? Decode(89, 800, 15);
        }

        public static string GetString90()
        {
            return StringTable.cache[90] ?? Decode(90, 815, 13);
        }

        public static string GetString91()
        {
            return StringTable.cache[91] ?? Decode(91, 828, 8);
        }

        public static string GetString92()
        {
            return StringTable.cache[92] ?? Decode(92, 836, 14);
        }

        public static string GetString93()
        {
            return StringTable.cache[93] ?? Decode(93, 850, 16);
        }

        public static string GetString94()
        {
            return StringTable.cache[94] ?? Decode(94, 866, 4);
        }

        public static string GetString95()
        {
            // The texts from here to GetString99 each take 32 bytes. Lengths are in bytes, so the
            // character count can be smaller if a text contains multi-byte characters.
            return StringTable.cache[95] ?? Decode(95, 870, 32);
        }

        public static string GetString96()
        {
            return StringTable.cache[96] ?? Decode(96, 902, 32);
        }

        public static string GetString97()
        {
            return StringTable.cache[97] ?? Decode(97, 934, 32);
        }

        public static string GetString98()
        {
            return StringTable.cache[98] ?? Decode(98, 966, 32);
        }

        public static string GetString99()
        {
            return StringTable.cache[99] ?? Decode(99, 998, 32);
        }

        public static string GetString100()
        {
            return StringTable.cache[100] ?? Decode(100, 1030, 24);
        }

        public static string GetString101()
        {
            return StringTable.cache[101] ?? Decode(101, 1054, 3);
        }

        public static string GetString102()
        {
            return StringTable.cache[102] ?? Decode(102, 1057, 24);
        }

        public static string GetString103()
        {
            return StringTable.cache[103] ?? Decode(103, 1081, 9);
        }

        public static string GetString104()
        {
            return StringTable.cache[104] ?? Decode(104, 1090, 10);
        }

        public static string GetString105()
        {
            // This is the last slice: 1100 + 4 = 1104, which must equal encodedData.Length. A
            // larger sum would make GetString throw ArgumentOutOfRangeException on first use.
            return StringTable.cache[105] ?? Decode(105, 1100, 4);
        }

        static StringTable()
        {
            // The cache size must equal the number of getters. A getter whose index is 106 or more
            // would throw IndexOutOfRangeException. The array is created before any getter can
            // run, because the runtime finishes this constructor before the first static member
            // access.
            StringTable.cache = new string[106];
            // These bytes are stored encoded. They are replaced in place by the loop below, so
            // code that reads the array always sees the decoded bytes.
            StringTable.encodedData = new byte[]
            {
                132, 133, 134, 147, 142, 243, 252, 223, 205, 197, 201, 205, 195, 213, 215, 209, 223, 215, 212, 204, 208, 216, 245, 243, 241, 242, 244, 159, 251, 210, 192, 212, 230, 219, 250, 230, 160, 223, 224, 248, 229, 234, 238, 242, 168, 192, 246, 236, 254, 232, 182, 203, 251, 236, 243, 232, 224, 240, 245, 226, 209, 229, 253, 241, 172, 132, 154, 132, 186, 150, 156, 136, 174, 130, 130, 132, 138, 128, 141, 145, 142, 158, 138, 148, 159, 140, 143, 152, 177, 156, 158, 133, 132, 152, 152, 148, 167, 184, 156, 154, 172, 162, 191, 139, 145, 160, 173, 178, 148, 166, 172, 168, 191, 181, 188, 184, 138, 140, 185, 188, 148, 128, 182, 162, 187, 159, 187, 176, 66, 78, 79, 90, 67, 124, 92, 76, 78, 87, 71, 83, 79, 67, 123, 66, 83, 79, 76, 92, 76, 82, 93, 78, 65, 86, 125, 80, 95, 89, 83, 71, 99, 111, 87, 121, 124, 106, 122, 100, 103, 116, 103, 115, 111, 99, 91, 97, 115, 118, 125, 119, 109, 118, 115, 115, 115, 127, 124, 71, 119, 123, 97, 112, 25, 79, 59, 12, 2, 10, 15, 25, 7, 7, 63, 37, 15, 10, 1, 11, 9, 18, 23, 23, 16, 16, 8, 14, 23, 7, 38, 20, 4, 4, 23, 29, 35, 46, 44, 44, 32, 42, 108, 11, 45, 49, 45, 36, 40, 47, 37, 48, 42, 47, 53, 56, 45, 44, 57, 30, 61, 61, 36, 35, 57, 59, 3, 60, 206, 223, 192, 239, 220, 202, 201, 235, 205, 209, 205, 245, 201, 211, 197, 201, 246, 222, 214, 222, 202, 215, 208, 140, 225, 199, 209, 195, 194, 251, 209, 219, 237, 255, 224, 235, 191, 237, 190, 225, 221, 194, 203, 222, 194, 238, 231, 238, 255, 247, 199, 216, 213, 192, 222, 239, 247, 250, 228, 244, 226, 245, 203, 212, 161, 180, 172, 128, 141, 132, 137, 140, 137, 167, 137, 130, 141, 130, 144, 135, 165, 186, 179, 166, 188, 141, 153, 148, 134, 150, 145, 154, 180, 133, 145, 156, 190, 174, 171, 161, 172, 144, 141, 134, 161, 161, 159, 135, 169, 181, 169, 166, 184, 132, 158, 171, 187, 182, 154, 178, 160, 190, 162, 180, 181, 191, 160, 176, 73, 64, 68, 79, 65, 93, 65, 88, 68, 76, 82, 76, 75, 70, 80, 64, 72, 82, 89, 85, 89, 77, 85, 89, 109, 91, 81, 68, 70, 67, 89, 84, 121, 120, 109, 68, 111, 102, 98, 106, 112, 106, 100, 94, 110, 102, 113, 117, 110, 118, 121, 106, 109, 122, 78, 123, 125, 97, 125, 86, 100, 126, 112, 112, 14, 12, 13, 46, 28, 6, 8, 25, 3, 1, 12, 4, 33, 21, 13, 1, 59, 48, 10, 28, 19, 16, 10, 24, 54, 26, 17, 22, 24, 24, 7, 1, 35, 40, 59, 61, 55, 63, 41, 6, 35, 45, 52, 36, 118, 118, 27, 117, 17, 58, 54, 45, 59, 111, 109, 2, 99, 24, 49, 63, 34, 50, 100, 100, 245, 153, 238, 198, 220, 194, 233, 201, 197, 198, 226, 192, 213, 194, 236, 224, 222, 220, 221, 251, 223, 204, 217, 235, 249, 210, 222, 197, 211, 135, 134, 234, 186, 192, 233, 231, 250, 234, 188, 191, 221, 178, 203, 224, 232, 243, 225, 181, 168, 196, 170, 220, 250, 248, 249, 219, 160, 193, 249, 246, 254, 227, 194, 222, 139, 133, 156, 140, 222, 215, 179, 220, 169, 130, 142, 149, 131, 215, 220, 186, 200, 186, 179, 166, 173, 154, 144, 152, 145, 135, 153, 158, 152, 152, 132, 129, 163, 164, 166, 172, 160, 140, 163, 163, 182, 177, 175, 173, 165, 175, 166, 154, 157, 178, 172, 173, 187, 173, 136, 184, 170, 167, 165, 163, 181, 191, 182, 138, 121, 82, 69, 118, 122, 124, 79, 69, 64, 124, 115, 88, 75, 120, 98, 118, 89, 83, 90, 102, 115, 108, 95, 85, 80, 108, 119, 88, 66, 67, 81, 71, 78, 121, 109, 97, 107, 97, 107, 127, 107, 103, 95, 110, 118, 115, 109, 106, 116, 126, 118, 94, 119, 107, 104, 120, 96, 87, 98, 116, 126, 114, 122, 88, 57, 56, 17, 4, 40, 60, 63, 20, 15, 55, 51, 38, 15, 19, 16, 0, 8, 47, 29, 1, 10, 10, 14, 30, 7, 1, 2, 20, 24, 3, 34, 20, 56, 56, 15, 59, 39, 43, 63, 96, 115, 46, 41, 57, 35, 35, 7, 48, 40, 41, 61, 55, 42, 9, 61, 47, 33, 53, 34, 52, 63, 49, 59, 39, 199, 229, 199, 221, 232, 192, 217, 195, 198, 205, 207, 231, 212, 194, 205, 195, 213, 201, 213, 255, 209, 202, 210, 217, 212, 193, 213, 216, 208, 216, 198, 216, 187, 165, 184, 185, 189, 184, 172, 165, 209, 177, 179, 180, 204, 213, 173, 171, 180, 199, 212, 240, 252, 237, 253, 239, 251, 246, 227, 205, 219, 210, 192, 212, 166, 167, 219, 173, 186, 162, 179, 170, 139, 151, 148, 132, 148, 149, 139, 150, 142, 158, 158, 139, 155, 150, 153, 221, 180, 156, 130, 156, 214, 198, 218, 146, 184, 169, 230, 174, 188, 173, 255, 244, 247, 244, 244, 241, 240, 166, 160, 247, 234, 184, 236, 234, 238, 231, 190, 187, 235, 227, 229, 231, 230, 179, 177, 176, 25, 29, 31, 75, 25, 24, 21, 78, 19, 16, 25, 21, 71, 17, 16, 21, 88, 90, 12, 9, 13, 91, 94, 95, 1, 11, 5, 1, 3, 82, 85, 84, 111, 58, 56, 59, 111, 57, 58, 53, 54, 101, 57, 56, 101, 52, 60, 103, 35, 120, 44, 41, 39, 40, 125, 42, 34, 33, 36, 35, 35, 117, 32, 45, 89, 92, 12, 12, 94, 12, 88, 85, 81, 81, 6, 83, 3, 5, 0, 80, 72, 29, 76, 78, 79, 76, 29, 28, 20, 74, 71, 64, 18, 22, 70, 23, 120, 45, 120, 127, 125, 45, 46, 44, 32, 39, 120, 120, 115, 38, 124, 114, 62, 63, 108, 105, 106, 59, 100, 57, 107, 49, 100, 100, 52, 49, 96, 52, 207, 202, 154, 155, 203, 152, 232, 200, 196, 194, 213, 205, 210, 224, 214, 204, 222, 200, 251, 214, 211, 210, 221, 211, 214, 224, 196, 208, 194, 210, 148, 143, 170, 219, 250, 230, 237, 234, 255, 254, 197, 241, 233, 229, 245, 196, 235, 232, 247, 250, 246, 253, 205, 235, 253, 233, 247, 162, 166, 191, 166, 185, 163, 161, 196, 219, 175, 128, 154, 155, 137, 159, 144, 140, 147, 149, 137, 133, 129, 139
            };
            // Each byte is XORed with its own index and with 170, so the key changes with
            // position. For example, the byte at index 1 is combined with 1 ^ 170 = 171. Inserting
            // or removing a byte therefore changes the result for every byte after it, and the
            // whole array would have to be re-encoded. This loop runs once, in place, before any
            // getter can read the array.
            for (int index = 0; index < StringTable.encodedData.Length; index++)
            {
                StringTable.encodedData[index] = (byte)(StringTable.encodedData[index] ^ index ^ 170);
            }
        }
    }
}
