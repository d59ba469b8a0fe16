/*
 * Serves 129 strings from one byte table, each fetched by a fixed-index accessor. The static
 * constructor allocates an empty cache and the table, then XORs every table byte in place with a
 * key derived from its position. After that, each GetStringN first checks its cache slot and, on a
 * miss, calls DecodeString with its own index, byte offset and byte length; DecodeString turns
 * that slice of the table into a UTF-8 string and stores it in the slot. The slices sit end to end
 * in the table, so an accessor's offset and length fix where the next slice begins.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace ParameterDialogs.Localization
{
	/// <summary>
	/// The class holds only static members, so this layout attribute has no instance fields to
	/// arrange.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class StringTable
	{
		/// <summary>
		/// Shared decode path for every accessor: index selects the cache slot, while offset and
		/// length select the UTF-8 byte range in EncodedData. It depends on the static constructor
		/// having finished its XOR pass, which the runtime ensures before any static method here
		/// runs. The slot is checked again here, so a call with a filled slot returns the stored
		/// string without decoding. Two threads that miss on the same slot at once may both decode
		/// it; each stores a string built from the same bytes, and the later store replaces the
		/// earlier one.
		/// </summary>
		private static string DecodeString(int index, int offset, int length)
		{
			// Holds the cache array so the same array is read and then written within one
			// expression.
			string[] array;
			// Holds the slot index, evaluated once and used for both the read and the write.
			int num;
			// On a null slot, the decoded string is written into the slot and returned by the same
			// expression, so later calls skip decoding. Encoding.GetString throws
			// ArgumentOutOfRangeException if offset plus length runs past the table, so the
			// offsets in the accessors must stay within the table's length.
			string result = (array = StringTable.CachedStrings)[num = index] ?? (array[num] = Encoding.UTF8.GetString(StringTable.EncodedData, offset, length));
			// The returned string is the one held in the cache slot, so repeated calls return the
			// same instance.
			return result;
		}

		/// <summary>
		/// Every accessor follows this pattern: return the cached string if its slot is filled,
		/// otherwise decode a fixed byte slice. Here the slice is bytes 0 to 47, 48 bytes in all.
		/// </summary>
		public static string GetString0()
		{
			return StringTable.CachedStrings[0] ?? StringTable.DecodeString(0, 0, 48);
		}

		/// <summary>
		/// The slice starts at 48, the end of GetString0's 48 bytes, and covers bytes 48 to 67.
		/// Every accessor's offset equals the previous accessor's offset plus its length, so
		/// changing one slice length shifts every later offset.
		/// </summary>
		public static string GetString1()
		{
			return StringTable.CachedStrings[1] ?? StringTable.DecodeString(1, 48, 20);
		}

		public static string GetString2()
		{
			return StringTable.CachedStrings[2] ?? StringTable.DecodeString(2, 68, 18);
		}

		/// <summary>
		/// This run of one-byte slices, offsets 86 to 103 for indexes 3 to 20, yields one character
		/// per slice only when that byte is below 128. A lone byte of 128 or more is not valid
		/// UTF-8 and decodes to a replacement character.
		/// </summary>
		public static string GetString3()
		{
			return StringTable.CachedStrings[3] ?? StringTable.DecodeString(3, 86, 1);
		}

		public static string GetString4()
		{
			return StringTable.CachedStrings[4] ?? StringTable.DecodeString(4, 87, 1);
		}

		public static string GetString5()
		{
			return StringTable.CachedStrings[5] ?? StringTable.DecodeString(5, 88, 1);
		}

		public static string GetString6()
		{
			return StringTable.CachedStrings[6] ?? StringTable.DecodeString(6, 89, 1);
		}

		public static string GetString7()
		{
			return StringTable.CachedStrings[7] ?? StringTable.DecodeString(7, 90, 1);
		}

		public static string GetString8()
		{
			return StringTable.CachedStrings[8] ?? StringTable.DecodeString(8, 91, 1);
		}

		public static string GetString9()
		{
			return StringTable.CachedStrings[9] ?? StringTable.DecodeString(9, 92, 1);
		}

		public static string GetString10()
		{
			return StringTable.CachedStrings[10] ?? StringTable.DecodeString(10, 93, 1);
		}

		public static string GetString11()
		{
			return StringTable.CachedStrings[11] ?? StringTable.DecodeString(11, 94, 1);
		}

		public static string GetString12()
		{
			return StringTable.CachedStrings[12] ?? StringTable.DecodeString(12, 95, 1);
		}

		public static string GetString13()
		{
			return StringTable.CachedStrings[13] ?? StringTable.DecodeString(13, 96, 1);
		}

		public static string GetString14()
		{
			return StringTable.CachedStrings[14] ?? StringTable.DecodeString(14, 97, 1);
		}

		public static string GetString15()
		{
			return StringTable.CachedStrings[15] ?? StringTable.DecodeString(15, 98, 1);
		}

		public static string GetString16()
		{
			return StringTable.CachedStrings[16] ?? StringTable.DecodeString(16, 99, 1);
		}

		public static string GetString17()
		{
			return StringTable.CachedStrings[17] ?? StringTable.DecodeString(17, 100, 1);
		}

		public static string GetString18()
		{
			return StringTable.CachedStrings[18] ?? StringTable.DecodeString(18, 101, 1);
		}

		public static string GetString19()
		{
			return StringTable.CachedStrings[19] ?? StringTable.DecodeString(19, 102, 1);
		}

		public static string GetString20()
		{
			return StringTable.CachedStrings[20] ?? StringTable.DecodeString(20, 103, 1);
		}

		/// <summary>
		/// Lengths count bytes, not characters, so a two-byte slice such as 104 to 105 may decode
		/// to one character or two.
		/// </summary>
		public static string GetString21()
		{
			return StringTable.CachedStrings[21] ?? StringTable.DecodeString(21, 104, 2);
		}

		public static string GetString22()
		{
			return StringTable.CachedStrings[22] ?? StringTable.DecodeString(22, 106, 2);
		}

		public static string GetString23()
		{
			return StringTable.CachedStrings[23] ?? StringTable.DecodeString(23, 108, 2);
		}

		public static string GetString24()
		{
			return StringTable.CachedStrings[24] ?? StringTable.DecodeString(24, 110, 2);
		}

		public static string GetString25()
		{
			return StringTable.CachedStrings[25] ?? StringTable.DecodeString(25, 112, 5);
		}

		/// <summary>
		/// Offset 117 is 112 plus the 5 bytes of GetString25, and this 26-byte slice ends at 142,
		/// where GetString27 begins at 143.
		/// </summary>
		public static string GetString26()
		{
			return StringTable.CachedStrings[26] ?? StringTable.DecodeString(26, 117, 26);
		}

		public static string GetString27()
		{
			return StringTable.CachedStrings[27] ?? StringTable.DecodeString(27, 143, 7);
		}

		public static string GetString28()
		{
			return StringTable.CachedStrings[28] ?? StringTable.DecodeString(28, 150, 13);
		}

		public static string GetString29()
		{
			return StringTable.CachedStrings[29] ?? StringTable.DecodeString(29, 163, 10);
		}

		public static string GetString30()
		{
			return StringTable.CachedStrings[30] ?? StringTable.DecodeString(30, 173, 4);
		}

		public static string GetString31()
		{
			return StringTable.CachedStrings[31] ?? StringTable.DecodeString(31, 177, 4);
		}

		public static string GetString32()
		{
			return StringTable.CachedStrings[32] ?? StringTable.DecodeString(32, 181, 7);
		}

		public static string GetString33()
		{
			return StringTable.CachedStrings[33] ?? StringTable.DecodeString(33, 188, 6);
		}

		public static string GetString34()
		{
			return StringTable.CachedStrings[34] ?? StringTable.DecodeString(34, 194, 12);
		}

		public static string GetString35()
		{
			return StringTable.CachedStrings[35] ?? StringTable.DecodeString(35, 206, 12);
		}

		public static string GetString36()
		{
			return StringTable.CachedStrings[36] ?? StringTable.DecodeString(36, 218, 12);
		}

		public static string GetString37()
		{
			return StringTable.CachedStrings[37] ?? StringTable.DecodeString(37, 230, 13);
		}

		public static string GetString38()
		{
			return StringTable.CachedStrings[38] ?? StringTable.DecodeString(38, 243, 13);
		}

		public static string GetString39()
		{
			return StringTable.CachedStrings[39] ?? StringTable.DecodeString(39, 256, 11);
		}

		public static string GetString40()
		{
			return StringTable.CachedStrings[40] ?? StringTable.DecodeString(40, 267, 8);
		}

		public static string GetString41()
		{
			return StringTable.CachedStrings[41] ?? StringTable.DecodeString(41, 275, 14);
		}

		public static string GetString42()
		{
			return StringTable.CachedStrings[42] ?? StringTable.DecodeString(42, 289, 8);
		}

		public static string GetString43()
		{
			return StringTable.CachedStrings[43] ?? StringTable.DecodeString(43, 297, 15);
		}

		public static string GetString44()
		{
			return StringTable.CachedStrings[44] ?? StringTable.DecodeString(44, 312, 11);
		}

		public static string GetString45()
		{
			return StringTable.CachedStrings[45] ?? StringTable.DecodeString(45, 323, 11);
		}

		public static string GetString46()
		{
			return StringTable.CachedStrings[46] ?? StringTable.DecodeString(46, 334, 11);
		}

		public static string GetString47()
		{
			return StringTable.CachedStrings[47] ?? StringTable.DecodeString(47, 345, 20);
		}

		public static string GetString48()
		{
			return StringTable.CachedStrings[48] ?? StringTable.DecodeString(48, 365, 12);
		}

		public static string GetString49()
		{
			return StringTable.CachedStrings[49] ?? StringTable.DecodeString(49, 377, 16);
		}

		public static string GetString50()
		{
			return StringTable.CachedStrings[50] ?? StringTable.DecodeString(50, 393, 4);
		}

		public static string GetString51()
		{
			return StringTable.CachedStrings[51] ?? StringTable.DecodeString(51, 397, 4);
		}

		public static string GetString52()
		{
			return StringTable.CachedStrings[52] ?? StringTable.DecodeString(52, 401, 19);
		}

		public static string GetString53()
		{
			return StringTable.CachedStrings[53] ?? StringTable.DecodeString(53, 420, 5);
		}

		public static string GetString54()
		{
			return StringTable.CachedStrings[54] ?? StringTable.DecodeString(54, 425, 4);
		}

		public static string GetString55()
		{
			return StringTable.CachedStrings[55] ?? StringTable.DecodeString(55, 429, 8);
		}

		public static string GetString56()
		{
			return StringTable.CachedStrings[56] ?? StringTable.DecodeString(56, 437, 17);
		}

		public static string GetString57()
		{
			return StringTable.CachedStrings[57] ?? StringTable.DecodeString(57, 454, 15);
		}

		public static string GetString58()
		{
			return StringTable.CachedStrings[58] ?? StringTable.DecodeString(58, 469, 12);
		}

		public static string GetString59()
		{
			return StringTable.CachedStrings[59] ?? StringTable.DecodeString(59, 481, 12);
		}

		public static string GetString60()
		{
			return StringTable.CachedStrings[60] ?? StringTable.DecodeString(60, 493, 19);
		}

		public static string GetString61()
		{
			return StringTable.CachedStrings[61] ?? StringTable.DecodeString(61, 512, 17);
		}

		public static string GetString62()
		{
			return StringTable.CachedStrings[62] ?? StringTable.DecodeString(62, 529, 17);
		}

		public static string GetString63()
		{
			return StringTable.CachedStrings[63] ?? StringTable.DecodeString(63, 546, 16);
		}

		public static string GetString64()
		{
			return StringTable.CachedStrings[64] ?? StringTable.DecodeString(64, 562, 8);
		}

		public static string GetString65()
		{
			return StringTable.CachedStrings[65] ?? StringTable.DecodeString(65, 570, 22);
		}

		public static string GetString66()
		{
			return StringTable.CachedStrings[66] ?? StringTable.DecodeString(66, 592, 30);
		}

		public static string GetString67()
		{
			return StringTable.CachedStrings[67] ?? StringTable.DecodeString(67, 622, 28);
		}

		public static string GetString68()
		{
			return StringTable.CachedStrings[68] ?? StringTable.DecodeString(68, 650, 27);
		}

		/// <summary>
		/// Indexes 69 to 82 alternate one-byte and seven-byte slices: 677 (1), 678 (7), 685 (1),
		/// 686 (7), and so on up to 726 (7), which ends at 732.
		/// </summary>
		public static string GetString69()
		{
			return StringTable.CachedStrings[69] ?? StringTable.DecodeString(69, 677, 1);
		}

		public static string GetString70()
		{
			return StringTable.CachedStrings[70] ?? StringTable.DecodeString(70, 678, 7);
		}

		public static string GetString71()
		{
			return StringTable.CachedStrings[71] ?? StringTable.DecodeString(71, 685, 1);
		}

		public static string GetString72()
		{
			return StringTable.CachedStrings[72] ?? StringTable.DecodeString(72, 686, 7);
		}

		public static string GetString73()
		{
			return StringTable.CachedStrings[73] ?? StringTable.DecodeString(73, 693, 1);
		}

		public static string GetString74()
		{
			return StringTable.CachedStrings[74] ?? StringTable.DecodeString(74, 694, 7);
		}

		public static string GetString75()
		{
			return StringTable.CachedStrings[75] ?? StringTable.DecodeString(75, 701, 1);
		}

		public static string GetString76()
		{
			return StringTable.CachedStrings[76] ?? StringTable.DecodeString(76, 702, 7);
		}

		public static string GetString77()
		{
			return StringTable.CachedStrings[77] ?? StringTable.DecodeString(77, 709, 1);
		}

		public static string GetString78()
		{
			return StringTable.CachedStrings[78] ?? StringTable.DecodeString(78, 710, 7);
		}

		public static string GetString79()
		{
			return StringTable.CachedStrings[79] ?? StringTable.DecodeString(79, 717, 1);
		}

		public static string GetString80()
		{
			return StringTable.CachedStrings[80] ?? StringTable.DecodeString(80, 718, 7);
		}

		public static string GetString81()
		{
			return StringTable.CachedStrings[81] ?? StringTable.DecodeString(81, 725, 1);
		}

		public static string GetString82()
		{
			return StringTable.CachedStrings[82] ?? StringTable.DecodeString(82, 726, 7);
		}

		/// <summary>
		/// Length 0 reads no bytes, and offset 733 is still checked against the table. The decoded
		/// result is not null, so it is cached like any other slot.
		/// </summary>
		public static string GetString83()
		{
			return StringTable.CachedStrings[83] ?? StringTable.DecodeString(83, 733, 0);
		}

		/// <summary>
		/// Shares offset 733 with GetString83 because that slice is zero-length; this 22-byte slice
		/// covers 733 to 754.
		/// </summary>
		public static string GetString84()
		{
			return StringTable.CachedStrings[84] ?? StringTable.DecodeString(84, 733, 22);
		}

		public static string GetString85()
		{
			return StringTable.CachedStrings[85] ?? StringTable.DecodeString(85, 755, 5);
		}

		public static string GetString86()
		{
			return StringTable.CachedStrings[86] ?? StringTable.DecodeString(86, 760, 5);
		}

		public static string GetString87()
		{
			return StringTable.CachedStrings[87] ?? StringTable.DecodeString(87, 765, 7);
		}

		public static string GetString88()
		{
			return StringTable.CachedStrings[88] ?? StringTable.DecodeString(88, 772, 7);
		}

		public static string GetString89()
		{
			return StringTable.CachedStrings[89] ?? StringTable.DecodeString(89, 779, 5);
		}

		public static string GetString90()
		{
			return StringTable.CachedStrings[90] ?? StringTable.DecodeString(90, 784, 6);
		}

		public static string GetString91()
		{
			return StringTable.CachedStrings[91] ?? StringTable.DecodeString(91, 790, 7);
		}

		public static string GetString92()
		{
			return StringTable.CachedStrings[92] ?? StringTable.DecodeString(92, 797, 6);
		}

		public static string GetString93()
		{
			return StringTable.CachedStrings[93] ?? StringTable.DecodeString(93, 803, 6);
		}

		public static string GetString94()
		{
			return StringTable.CachedStrings[94] ?? StringTable.DecodeString(94, 809, 6);
		}

		public static string GetString95()
		{
			return StringTable.CachedStrings[95] ?? StringTable.DecodeString(95, 815, 6);
		}

		public static string GetString96()
		{
			return StringTable.CachedStrings[96] ?? StringTable.DecodeString(96, 821, 5);
		}

		public static string GetString97()
		{
			return StringTable.CachedStrings[97] ?? StringTable.DecodeString(97, 826, 5);
		}

		public static string GetString98()
		{
			return StringTable.CachedStrings[98] ?? StringTable.DecodeString(98, 831, 1);
		}

		/// <summary>
		/// Indexes 99 to 109 each take 36 bytes, starting at 832, 868, 904 and so on in steps of 36
		/// up to 1192. GetString110 then takes 32 bytes from 1228.
		/// </summary>
		public static string GetString99()
		{
			return StringTable.CachedStrings[99] ?? StringTable.DecodeString(99, 832, 36);
		}

		public static string GetString100()
		{
			return StringTable.CachedStrings[100] ?? StringTable.DecodeString(100, 868, 36);
		}

		public static string GetString101()
		{
			return StringTable.CachedStrings[101] ?? StringTable.DecodeString(101, 904, 36);
		}

		public static string GetString102()
		{
			return StringTable.CachedStrings[102] ?? StringTable.DecodeString(102, 940, 36);
		}

		public static string GetString103()
		{
			return StringTable.CachedStrings[103] ?? StringTable.DecodeString(103, 976, 36);
		}

		public static string GetString104()
		{
			return StringTable.CachedStrings[104] ?? StringTable.DecodeString(104, 1012, 36);
		}

		public static string GetString105()
		{
			return StringTable.CachedStrings[105] ?? StringTable.DecodeString(105, 1048, 36);
		}

		public static string GetString106()
		{
			return StringTable.CachedStrings[106] ?? StringTable.DecodeString(106, 1084, 36);
		}

		public static string GetString107()
		{
			return StringTable.CachedStrings[107] ?? StringTable.DecodeString(107, 1120, 36);
		}

		public static string GetString108()
		{
			return StringTable.CachedStrings[108] ?? StringTable.DecodeString(108, 1156, 36);
		}

		public static string GetString109()
		{
			return StringTable.CachedStrings[109] ?? StringTable.DecodeString(109, 1192, 36);
		}

		public static string GetString110()
		{
			return StringTable.CachedStrings[110] ?? StringTable.DecodeString(110, 1228, 32);
		}

		public static string GetString111()
		{
			return StringTable.CachedStrings[111] ?? StringTable.DecodeString(111, 1260, 9);
		}

		public static string GetString112()
		{
			return StringTable.CachedStrings[112] ?? StringTable.DecodeString(112, 1269, 4);
		}

		public static string GetString113()
		{
			return StringTable.CachedStrings[113] ?? StringTable.DecodeString(113, 1273, 8);
		}

		public static string GetString114()
		{
			return StringTable.CachedStrings[114] ?? StringTable.DecodeString(114, 1281, 10);
		}

		/// <summary>
		/// The longest slice in the table: 50 bytes, from 1291 to 1340.
		/// </summary>
		public static string GetString115()
		{
			return StringTable.CachedStrings[115] ?? StringTable.DecodeString(115, 1291, 50);
		}

		public static string GetString116()
		{
			return StringTable.CachedStrings[116] ?? StringTable.DecodeString(116, 1341, 15);
		}

		public static string GetString117()
		{
			return StringTable.CachedStrings[117] ?? StringTable.DecodeString(117, 1356, 10);
		}

		public static string GetString118()
		{
			return StringTable.CachedStrings[118] ?? StringTable.DecodeString(118, 1366, 16);
		}

		public static string GetString119()
		{
			return StringTable.CachedStrings[119] ?? StringTable.DecodeString(119, 1382, 10);
		}

		public static string GetString120()
		{
			return StringTable.CachedStrings[120] ?? StringTable.DecodeString(120, 1392, 19);
		}

		public static string GetString121()
		{
			return StringTable.CachedStrings[121] ?? StringTable.DecodeString(121, 1411, 11);
		}

		public static string GetString122()
		{
			return StringTable.CachedStrings[122] ?? StringTable.DecodeString(122, 1422, 15);
		}

		public static string GetString123()
		{
			return StringTable.CachedStrings[123] ?? StringTable.DecodeString(123, 1437, 28);
		}

		public static string GetString124()
		{
			return StringTable.CachedStrings[124] ?? StringTable.DecodeString(124, 1465, 12);
		}

		public static string GetString125()
		{
			return StringTable.CachedStrings[125] ?? StringTable.DecodeString(125, 1477, 1);
		}

		public static string GetString126()
		{
			return StringTable.CachedStrings[126] ?? StringTable.DecodeString(126, 1478, 4);
		}

		public static string GetString127()
		{
			return StringTable.CachedStrings[127] ?? StringTable.DecodeString(127, 1482, 7);
		}

		/// <summary>
		/// The last slice covers bytes 1489 to 1492, ending exactly at the table's length of 1493
		/// bytes (93 full rows of 16 plus a final row of 5). Adding a string means appending bytes
		/// to the table, growing CachedStrings and starting the new offset at 1493.
		/// </summary>
		public static string GetString128()
		{
			return StringTable.CachedStrings[128] ?? StringTable.DecodeString(128, 1489, 4);
		}

		/// <summary>
		/// Runs once, before any accessor or field of the class is first used, so the cache and
		/// decoded table are ready for every caller. The in-place XOR must run exactly once,
		/// because a second pass would apply the same key again and undo the decoding.
		/// </summary>
		static StringTable()
		{
			// One slot per accessor, indexes 0 to 128; each slot starts null and is filled on the
			// first call to its accessor.
			StringTable.CachedStrings = new string[129];
			// Stored bytes are still encoded; they only become UTF-8 after the loop below rewrites
			// each one. Slices are read from this array by position, so inserting or removing a
			// byte shifts every later slice.
			StringTable.EncodedData = new byte[]
			{
				227, 229, 235, 232, 234, 129, 225, 200, 214, 194, 204, 241, 212, 200, 138, 245,
				214, 206, 223, 208, 208, 204, 146, 255, 221, 223, 196, 242, 217, 217, 218, 208,
				233, 255, 225, 230, 224, 252, 162, 223, 231, 240, 239, 244, 244, 228, 225, 246,
				210, 244, 244, 252, 214, 240, 238, 244, 232, 252, 254, 229, 247, 251, 199, 236,
				135, 137, 135, 133, 166, 128, 128, 136, 180, 134, 146, 149, 143, 132, 133, 137,
				169, 130, 149, 155, 145, 147, 157, 159, 145, 151, 149, 151, 145, 159, 157, 159,
				161, 167, 165, 167, 161, 191, 189, 191, 180, 187, 182, 184, 167, 245, 166, 246,
				189, 169, 177, 189, 234, 171, 154, 177, 183, 171, 128, 163, 179, 161, 189, 176,
				93, 116, 102, 72, 90, 70, 90, 72, 97, 76, 78, 85, 84, 72, 72, 117,
				72, 94, 78, 80, 91, 72, 73, 77, 86, 82, 68, 84, 105, 65, 85, 89,
				127, 110, 123, 45, 79, 97, 99, 127, 102, 109, 117, 111, 97, 70, 106, 127,
				82, 90, 118, 99, 72, 94, 114, 103, 72, 122, 98, 122, 50, 90, 123, 113,
				31, 24, 56, 6, 29, 48, 32, 2, 1, 11, 2, 8, 10, 3, 37, 7,
				9, 15, 48, 38, 25, 19, 25, 20, 17, 27, 49, 19, 5, 3, 34, 42,
				45, 39, 45, 32, 45, 39, 4, 34, 46, 38, 4, 40, 53, 51, 37, 43,
				57, 62, 16, 17, 49, 51, 57, 25, 59, 32, 36, 48, 56, 52, 49, 3,
				232, 202, 198, 200, 192, 202, 194, 193, 205, 192, 200, 237, 199, 201, 195, 201,
				213, 216, 208, 245, 223, 209, 219, 209, 221, 208, 216, 245, 196, 210, 220, 208,
				228, 199, 231, 234, 230, 233, 227, 255, 239, 204, 229, 231, 224, 233, 241, 235,
				253, 232, 239, 240, 240, 244, 249, 241, 214, 230, 226, 242, 254, 250, 241, 230,
				153, 142, 154, 168, 141, 135, 159, 140, 128, 144, 148, 128, 136, 131, 183, 145,
				155, 137, 140, 142, 151, 145, 151, 152, 158, 167, 149, 152, 154, 156, 134, 144,
				163, 184, 140, 188, 188, 172, 164, 160, 167, 176, 179, 164, 180, 130, 173, 171,
				169, 186, 172, 163, 164, 168, 185, 190, 185, 158, 185, 165, 162, 178, 184, 185,
				69, 72, 64, 122, 75, 91, 86, 72, 76, 117, 69, 83, 126, 113, 65, 87,
				99, 104, 93, 77, 122, 86, 81, 88, 92, 64, 89, 94, 88, 68, 119, 90,
				102, 100, 122, 122, 90, 106, 116, 121, 93, 119, 97, 99, 117, 96, 118, 108,
				126, 68, 121, 117, 114, 115, 115, 126, 122, 97, 113, 98, 98, 114, 102, 86,
				5, 5, 28, 27, 1, 3, 46, 2, 14, 23, 19, 34, 9, 9, 10, 0,
				25, 15, 23, 11, 13, 91, 61, 15, 0, 18, 30, 22, 19, 26, 17, 27,
				62, 63, 42, 22, 15, 33, 35, 63, 38, 45, 53, 47, 33, 51, 38, 26,
				18, 52, 42, 48, 36, 48, 50, 41, 51, 63, 17, 63, 44, 54, 60, 57,
				222, 201, 247, 255, 203, 221, 216, 196, 193, 194, 204, 224, 200, 221, 197, 205,
				214, 207, 218, 230, 253, 214, 206, 222, 199, 223, 209, 195, 247, 217, 206, 212,
				226, 231, 252, 235, 209, 202, 229, 227, 228, 246, 229, 230, 227, 247, 241, 235,
				241, 239, 236, 251, 193, 210, 253, 238, 225, 246, 228, 243, 201, 214, 246, 230,
				158, 138, 141, 135, 138, 138, 164, 130, 144, 138, 154, 142, 136, 147, 133, 137,
				153, 147, 154, 166, 182, 144, 142, 148, 136, 156, 158, 133, 151, 155, 179, 153,
				175, 162, 171, 161, 171, 142, 174, 190, 182, 162, 165, 175, 162, 162, 167, 173,
				184, 132, 142, 188, 172, 171, 181, 190, 179, 191, 151, 189, 179, 190, 183, 189,
				79, 106, 74, 90, 90, 78, 73, 67, 70, 70, 67, 73, 68, 120, 103, 77,
				91, 85, 95, 92, 127, 81, 95, 85, 93, 65, 96, 93, 87, 67, 81, 99,
				107, 103, 125, 108, 125, 62, 61, 45, 224, 133, 146, 33, 52, 53, 54, 37,
				248, 157, 138, 57, 45, 44, 47, 61, 240, 149, 130, 49, 34, 35, 32, 53,
				136, 237, 250, 73, 91, 90, 89, 77, 128, 229, 242, 65, 80, 81, 82, 69,
				152, 253, 234, 89, 73, 72, 75, 93, 144, 245, 226, 81, 78, 48, 6, 28,
				46, 8, 39, 39, 58, 61, 35, 33, 10, 44, 44, 36, 22, 38, 48, 49,
				63, 41, 54, 62, 44, 54, 56, 101, 53, 33, 57, 53, 96, 48, 38, 60,
				206, 158, 153, 155, 201, 221, 197, 201, 151, 145, 146, 198, 212, 206, 192, 144,
				221, 201, 209, 221, 138, 142, 219, 207, 219, 215, 132, 131, 135, 208, 198, 220,
				238, 184, 186, 238, 252, 230, 232, 190, 179, 228, 242, 232, 226, 181, 181, 226,
				232, 242, 252, 171, 172, 248, 238, 244, 246, 161, 247, 227, 255, 243, 165, 173,
				223, 211, 218, 222, 221, 222, 212, 143, 207, 128, 215, 215, 213, 202, 208, 134,
				206, 206, 213, 155, 199, 203, 153, 208, 151, 146, 150, 195, 195, 145, 149, 192,
				251, 170, 252, 253, 248, 250, 252, 250, 240, 165, 244, 167, 235, 164, 243, 166,
				226, 246, 236, 189, 238, 233, 241, 229, 230, 181, 225, 252, 226, 179, 225, 228,
				19, 74, 78, 30, 23, 28, 74, 27, 26, 23, 18, 69, 17, 20, 17, 20,
				23, 9, 0, 93, 88, 18, 8, 8, 81, 2, 29, 83, 85, 81, 6, 24,
				57, 50, 59, 111, 56, 55, 106, 62, 49, 48, 98, 57, 99, 52, 49, 48,
				121, 41, 121, 122, 51, 39, 44, 44, 33, 62, 36, 112, 38, 34, 57, 116,
				8, 83, 80, 68, 89, 11, 13, 15, 80, 90, 4, 2, 83, 84, 82, 92,
				28, 76, 78, 65, 76, 73, 73, 73, 95, 22, 71, 64, 21, 90, 64, 66,
				127, 41, 101, 113, 121, 122, 123, 96, 38, 113, 36, 115, 116, 114, 115, 33,
				106, 109, 59, 104, 61, 110, 100, 111, 52, 107, 53, 53, 123, 52, 101, 101,
				147, 134, 156, 153, 200, 205, 129, 204, 199, 155, 198, 140, 148, 193, 192, 193,
				219, 140, 139, 129, 216, 137, 218, 139, 135, 214, 134, 134, 211, 132, 140, 134,
				167, 188, 236, 188, 184, 162, 184, 180, 179, 226, 173, 224, 190, 191, 226, 168,
				254, 253, 252, 171, 169, 168, 175, 251, 160, 162, 244, 164, 174, 174, 165, 246,
				139, 221, 223, 141, 195, 138, 137, 217, 214, 206, 212, 128, 213, 211, 201, 220,
				206, 202, 204, 212, 203, 204, 158, 156, 202, 192, 193, 193, 192, 206, 144, 144,
				249, 174, 171, 253, 175, 252, 168, 244, 239, 165, 249, 246, 162, 234, 240, 245,
				237, 234, 245, 187, 239, 234, 191, 240, 182, 176, 177, 227, 179, 239, 227, 225,
				19, 74, 74, 77, 29, 31, 77, 31, 71, 22, 67, 21, 11, 69, 66, 67,
				13, 22, 12, 88, 93, 89, 17, 4, 0, 10, 86, 28, 84, 86, 85, 83,
				60, 63, 59, 58, 109, 58, 106, 59, 58, 48, 100, 96, 51, 48, 49, 48,
				55, 45, 126, 125, 38, 50, 40, 121, 116, 43, 61, 41, 37, 37, 113, 56,
				14, 89, 9, 8, 10, 9, 91, 88, 86, 86, 5, 82, 47, 9, 23, 0,
				8, 15, 58, 22, 18, 11, 63, 18, 28, 29, 21, 18, 2, 24, 6, 6,
				9, 36, 37, 36, 47, 33, 40, 30, 54, 34, 52, 36, 47, 51, 33, 40,
				57, 52, 45, 55, 42, 41, 61, 47, 33, 49, 63, 53, 47, 1, 53, 39,
				217, 152, 236, 132, 254, 218, 194, 198, 214, 252, 146, 244, 200, 194, 220, 213,
				223, 216, 204, 220, 218, 159, 243, 205, 215, 193, 209, 197, 223, 216, 218, 244,
				249, 202, 230, 234, 230, 224, 254, 221, 238, 226, 244, 228, 212, 226, 247, 240,
				246, 239, 182, 185, 200, 254, 240, 232, 247, 179, 235, 161, 235, 193, 241, 231,
				153, 136, 128, 155, 143, 154, 142, 152, 140, 132, 218, 193, 213, 163, 201, 181,
				143, 149, 147, 141, 161, 203, 207, 185, 162, 172, 164, 158, 134, 177, 149, 150,
				175, 155, 167, 160, 160, 187, 255, 137, 239, 147, 181, 175, 173, 179, 155, 243,
				233, 159, 136, 134, 156, 176, 168, 169, 189, 190, 150, 176, 181, 178, 132, 186,
				67, 69, 92, 104, 96, 100, 105, 127, 114, 111, 97, 117, 114, 98, 96, 96,
				105, 114, 127, 119, 123, 109, 108, 123, 125, 96, 100, 116, 120, 97, 81, 71,
				121, 104, 96, 123, 111, 122, 110, 120, 108, 100, 115, 102, 99, 105, 97, 119,
				123, 111, 119, 107, 77, 107, 125, 105, 119, 91, 113, 100, 102, 99, 125, 123,
				25, 14, 26, 29, 92, 79, 46, 8, 24, 77, 39, 19, 165, 209, 167, 250,
				31, 44, 29, 11, 10
			};
			// Walks the whole table once, so every accessor's slice is decoded before DecodeString
			// reads it.
			for (int i = 0; i < StringTable.EncodedData.Length; i++)
			{
				// The key for byte i is the low eight bits of i XOR 170, which equals (i mod 256)
				// XOR 170. For example, i = 0 gives 170, i = 1 gives 171, and i = 300 gives 44 XOR
				// 170 = 134. The key therefore repeats every 256 bytes.
				StringTable.EncodedData[i] ^= (byte)(i ^ 170);
			}
		}

		/// <summary>
		/// Encoded bytes until the static constructor runs, then plain UTF-8 for all 129 slices. It
		/// is internal and mutable, so code elsewhere in the assembly that writes to it changes
		/// what later cache misses decode.
		/// </summary>
		internal static byte[] EncodedData;

		/// <summary>
		/// Lazy cache of decoded strings indexed by accessor number. A null slot means not yet
		/// decoded. Because the field is internal, another writer could replace a slot or the whole
		/// array.
		/// </summary>
		internal static string[] CachedStrings;
	}
}
