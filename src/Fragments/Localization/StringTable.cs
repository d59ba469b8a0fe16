/*
 * Holds one byte table, which the static constructor decodes in place, and fifty getters that each
 * return one UTF-8 string cut from a fixed slice of that table. A getter first looks in its own
 * slot of CachedStrings. On a miss it calls loadString, which decodes the slice and stores the
 * string in that same slot. The runtime runs the static constructor before the first getter call,
 * so slices are always read from decoded bytes. Slices lie end to end, so each offset is the
 * previous offset plus the previous length.
 */
using System.Runtime.InteropServices;

namespace Fragments.Localization
{
	/// <summary> 
	/// Класс "Декодировщик токенов" не предназначен для прямого использования!
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class StringTable
	{
		/// <summary>
		/// Each byte is decoded as value XOR its index XOR 0xAA, once, when the type is first used.
		/// Offsets and lengths in the getters refer to the decoded array, so any byte added or
		/// removed shifts every later string.
		/// </summary>
		static StringTable()
		{
			// One slot per getter, indexed 0 to 49; a null slot means that string has not been
			// decoded yet. A getter with index 50 or more would need a larger array, or its slot
			// check throws an out-of-range exception.
			CachedStrings = new string[50];
			// The last getter reads bytes 486 to 494, so this table must hold at least 495 bytes
			// for every slice to decode without an out-of-range exception.
			EncodedBytes = new byte[] { 207, 154, 156, 203, 200, 154, 159, 200, 143, 193, 144, 148, 146, 138, 144, 149, 216, 139, 149, 219, 218, 220, 217, 144, 128, 132, 134, 133, 215, 209, 132, 135, 239, 186, 187, 186, 232, 234, 232, 233, 230, 181, 176, 179, 171, 179, 180, 228, 171, 182, 172, 170, 168, 166, 177, 164, 161, 242, 161, 188, 244, 166, 163, 244, 143, 216, 219, 140, 141, 220, 220, 136, 129, 129, 211, 213, 131, 209, 210, 134, 215, 204, 153, 206, 205, 210, 200, 207, 196, 202, 221, 201, 198, 198, 146, 216, 249, 174, 174, 249, 172, 170, 169, 254, 251, 165, 240, 240, 255, 244, 244, 242, 239, 184, 224, 238, 243, 235, 185, 237, 230, 254, 228, 178, 239, 239, 249, 237, 73, 27, 31, 4, 30, 27, 24, 78, 70, 69, 20, 18, 66, 65, 71, 23, 118, 112, 107, 102, 11, 14, 18, 13, 2, 0, 7, 17, 30, 100, 6, 6, 63, 65, 90, 32, 93, 123, 109, 111, 44, 100, 114, 99, 98, 104, 103, 112, 119, 126, 118, 109, 87, 113, 111, 120, 96, 103, 48, 83, 115, 118, 121, 120, 15, 10, 27, 28, 28, 10, 68, 79, 62, 63, 60, 67, 74, 69, 70, 73, 88, 63, 17, 10, 10, 30, 18, 30, 23, 81, 89, 61, 61, 36, 43, 48, 4, 15, 13, 0, 32, 60, 41, 63, 54, 99, 2, 36, 39, 42, 100, 10, 52, 123, 30, 48, 38, 127, 12, 50, 59, 61, 36, 2, 51, 35, 116, 37, 216, 196, 206, 192, 194, 202, 140, 217, 205, 131, 198, 211, 199, 192, 201, 192, 212, 207, 244, 242, 237, 224, 143, 241, 249, 224, 239, 131, 250, 252, 231, 234, 187, 199, 195, 218, 209, 187, 192, 198, 209, 220, 182, 205, 205, 212, 219, 178, 214, 208, 203, 198, 166, 211, 215, 206, 205, 170, 220, 218, 197, 200, 165, 165, 166, 160, 187, 182, 163, 166, 184, 185, 167, 175, 171, 178, 185, 166, 166, 182, 180, 174, 180, 181, 188, 154, 157, 144, 190, 150, 158, 150, 130, 159, 182, 144, 171, 166, 128, 172, 167, 168, 164, 185, 128, 166, 161, 172, 145, 174, 160, 177, 178, 168, 172, 171, 239, 173, 238, 175, 246, 131, 162, 190, 176, 190, 184, 176, 126, 82, 88, 76, 10, 100, 86, 79, 71, 89, 4, 109, 68, 66, 94, 1, 116, 84, 74, 84, 109, 75, 89, 84, 85, 70, 94, 86, 18, 98, 125, 113, 46, 66, 102, 103, 107, 125, 75, 120, 107, 103, 36, 66, 115, 116, 112, 106, 119, 75, 106, 118, 120, 118, 112, 120, 54, 68, 117, 99, 125, 100, 96, 122, 12, 13, 33, 26, 61, 22, 1, 0, 7, 23, 18, 8, 5, 63, 45, 22, 41, 2, 21, 20, 27, 11, 14, 20, 17, 42, 57, 2, 37, 14, 25, 24, 47, 63, 58, 32, 45, 21, 104, 11, 43, 47, 37, 17, 39, 51, 44 };
			for (int i = 0; i < EncodedBytes.Length; i++)
			{
				// The cast keeps only the low eight bits, so the index part of the mask repeats
				// every 256 bytes. At index 3 the mask is 3 XOR 0xAA, which is 0xA9, and at index
				// 259 it is the same 0xA9. Running this loop a second time would restore the
				// encoded bytes.
				EncodedBytes[i] = (byte)(EncodedBytes[i] ^ i ^ 0xaa);
			}
		}

		/// <summary>
		/// After the static constructor this field holds decoded bytes, despite its name. It is
		/// internal and mutable, so a write from elsewhere in the assembly changes any string not
		/// yet cached but leaves already cached strings as they were.
		/// </summary>
		internal static byte[] EncodedBytes;
		/// <summary>
		/// Entries are written only by loadString and never cleared. If two threads miss the same
		/// slot at once, both decode the slice and the later write stays.
		/// </summary>
		internal static string[] CachedStrings;
		/// <summary>
		/// Decodes the slice as UTF-8. Lengths count bytes, not characters. Each string is decoded
		/// once and cached by its index.
		/// </summary>
		static string loadString(int ix, int offset, int length)
		{
			// Retrieve the desired string
			string s = System.Text.Encoding.UTF8.GetString(EncodedBytes, offset, length);
			// And we'll save it here so that we don't have to retrieve it again
			CachedStrings[ix] = s;
			// loadString does not check the cache itself; each getter does that first. Calling
			// loadString directly re-decodes the slice and overwrites the slot with an equal
			// string.
			return s;
		}

		/// <summary>
		/// Each getter uses its own cache slot and a byte range that follows on from the previous
		/// one. For example, slot 1 starts at 36, right after slot 0's 36 bytes.
		/// </summary>
		public static string GetString00()
		{
			// If the entry is in our cache, return it
			if (CachedStrings[0] != null) return CachedStrings[0];
			// Otherwise, retrieve the string and store it in our cache, we have to
			return loadString(0, 0, 36);
		}

		/// <summary>
		/// In each getter the slot that is checked and the index passed to loadString must be the
		/// same number. A mismatch makes the getter either decode on every call or return another
		/// getter's string.
		/// </summary>
		public static string GetString01()
		{
			if (CachedStrings[1] != null) return CachedStrings[1];
			// Offset 36 is slot 0's offset 0 plus its length 36.
			return loadString(1, 36, 36);
		}

		public static string GetString02()
		{
			if (CachedStrings[2] != null) return CachedStrings[2];
			return loadString(2, 72, 36);
		}

		public static string GetString03()
		{
			if (CachedStrings[3] != null) return CachedStrings[3];
			return loadString(3, 108, 36);
		}

		public static string GetString04()
		{
			if (CachedStrings[4] != null) return CachedStrings[4];
			// Slots 0 to 3 take 36 bytes each, so this slice starts at 4 × 36 = 144 and ends
			// before 149, where slot 5 begins.
			return loadString(4, 144, 5);
		}

		public static string GetString05()
		{
			if (CachedStrings[5] != null) return CachedStrings[5];
			return loadString(5, 149, 15);
		}

		public static string GetString06()
		{
			if (CachedStrings[6] != null) return CachedStrings[6];
			return loadString(6, 164, 8);
		}

		public static string GetString07()
		{
			if (CachedStrings[7] != null) return CachedStrings[7];
			return loadString(7, 172, 8);
		}

		public static string GetString08()
		{
			if (CachedStrings[8] != null) return CachedStrings[8];
			return loadString(8, 180, 11);
		}

		public static string GetString09()
		{
			if (CachedStrings[9] != null) return CachedStrings[9];
			// A length of zero decodes to an empty string. That string is not null, so it is still
			// cached.
			return loadString(9, 191, 0);
		}

		public static string GetString10()
		{
			if (CachedStrings[10] != null) return CachedStrings[10];
			// Starts at 191, the same offset as slot 9, because slot 9 has length zero and takes
			// no bytes.
			return loadString(10, 191, 9);
		}

		public static string GetString11()
		{
			if (CachedStrings[11] != null) return CachedStrings[11];
			// Length counts bytes, so a one-byte slice yields one character only if that byte is
			// below 0x80. A slice that cuts a multibyte sequence decodes with the replacement
			// character rather than throwing.
			return loadString(11, 200, 1);
		}

		public static string GetString12()
		{
			if (CachedStrings[12] != null) return CachedStrings[12];
			return loadString(12, 201, 2);
		}

		public static string GetString13()
		{
			if (CachedStrings[13] != null) return CachedStrings[13];
			return loadString(13, 203, 3);
		}

		public static string GetString14()
		{
			if (CachedStrings[14] != null) return CachedStrings[14];
			return loadString(14, 206, 13);
		}

		public static string GetString15()
		{
			if (CachedStrings[15] != null) return CachedStrings[15];
			// Offset 219 is slot 14's 206 plus its 13 bytes.
			return loadString(15, 219, 8);
		}

		public static string GetString16()
		{
			if (CachedStrings[16] != null) return CachedStrings[16];
			return loadString(16, 227, 24);
		}

		public static string GetString17()
		{
			if (CachedStrings[17] != null) return CachedStrings[17];
			return loadString(17, 251, 23);
		}

		public static string GetString18()
		{
			if (CachedStrings[18] != null) return CachedStrings[18];
			// Slots 18 to 25 are eight 5-byte slices covering 274 up to 314, each starting five
			// bytes after the last: 274, 279 and so on to 309.
			return loadString(18, 274, 5);
		}

		public static string GetString19()
		{
			if (CachedStrings[19] != null) return CachedStrings[19];
			return loadString(19, 279, 5);
		}

		public static string GetString20()
		{
			if (CachedStrings[20] != null) return CachedStrings[20];
			return loadString(20, 284, 5);
		}

		public static string GetString21()
		{
			if (CachedStrings[21] != null) return CachedStrings[21];
			return loadString(21, 289, 5);
		}

		public static string GetString22()
		{
			if (CachedStrings[22] != null) return CachedStrings[22];
			return loadString(22, 294, 5);
		}

		public static string GetString23()
		{
			if (CachedStrings[23] != null) return CachedStrings[23];
			return loadString(23, 299, 5);
		}

		public static string GetString24()
		{
			if (CachedStrings[24] != null) return CachedStrings[24];
			return loadString(24, 304, 5);
		}

		public static string GetString25()
		{
			if (CachedStrings[25] != null) return CachedStrings[25];
			return loadString(25, 309, 5);
		}

		public static string GetString26()
		{
			if (CachedStrings[26] != null) return CachedStrings[26];
			return loadString(26, 314, 6);
		}

		public static string GetString27()
		{
			if (CachedStrings[27] != null) return CachedStrings[27];
			return loadString(27, 320, 9);
		}

		public static string GetString28()
		{
			if (CachedStrings[28] != null) return CachedStrings[28];
			return loadString(28, 329, 11);
		}

		public static string GetString29()
		{
			if (CachedStrings[29] != null) return CachedStrings[29];
			return loadString(29, 340, 10);
		}

		public static string GetString30()
		{
			if (CachedStrings[30] != null) return CachedStrings[30];
			return loadString(30, 350, 10);
		}

		public static string GetString31()
		{
			if (CachedStrings[31] != null) return CachedStrings[31];
			return loadString(31, 360, 9);
		}

		public static string GetString32()
		{
			if (CachedStrings[32] != null) return CachedStrings[32];
			// Slots 32 to 36 are 1 or 2 bytes each and run from 369 through 375 with no gaps.
			return loadString(32, 369, 1);
		}

		public static string GetString33()
		{
			if (CachedStrings[33] != null) return CachedStrings[33];
			return loadString(33, 370, 1);
		}

		public static string GetString34()
		{
			if (CachedStrings[34] != null) return CachedStrings[34];
			return loadString(34, 371, 2);
		}

		public static string GetString35()
		{
			if (CachedStrings[35] != null) return CachedStrings[35];
			return loadString(35, 373, 2);
		}

		public static string GetString36()
		{
			if (CachedStrings[36] != null) return CachedStrings[36];
			return loadString(36, 375, 1);
		}

		public static string GetString37()
		{
			if (CachedStrings[37] != null) return CachedStrings[37];
			// Slot 37 begins at 376, one past slot 36's single byte at 375.
			return loadString(37, 376, 12);
		}

		public static string GetString38()
		{
			if (CachedStrings[38] != null) return CachedStrings[38];
			return loadString(38, 388, 6);
		}

		public static string GetString39()
		{
			if (CachedStrings[39] != null) return CachedStrings[39];
			return loadString(39, 394, 5);
		}

		public static string GetString40()
		{
			if (CachedStrings[40] != null) return CachedStrings[40];
			return loadString(40, 399, 5);
		}

		public static string GetString41()
		{
			if (CachedStrings[41] != null) return CachedStrings[41];
			return loadString(41, 404, 8);
		}

		public static string GetString42()
		{
			if (CachedStrings[42] != null) return CachedStrings[42];
			return loadString(42, 412, 4);
		}

		public static string GetString43()
		{
			if (CachedStrings[43] != null) return CachedStrings[43];
			return loadString(43, 416, 10);
		}

		public static string GetString44()
		{
			if (CachedStrings[44] != null) return CachedStrings[44];
			// 426 is slot 43's 416 plus its 10 bytes; this slice ends at 440, where slot 45
			// begins.
			return loadString(44, 426, 14);
		}

		public static string GetString45()
		{
			if (CachedStrings[45] != null) return CachedStrings[45];
			return loadString(45, 440, 10);
		}

		public static string GetString46()
		{
			if (CachedStrings[46] != null) return CachedStrings[46];
			return loadString(46, 450, 12);
		}

		public static string GetString47()
		{
			if (CachedStrings[47] != null) return CachedStrings[47];
			return loadString(47, 462, 12);
		}

		public static string GetString48()
		{
			if (CachedStrings[48] != null) return CachedStrings[48];
			return loadString(48, 474, 12);
		}

		public static string GetString49()
		{
			if (CachedStrings[49] != null) return CachedStrings[49];
			// The final slice covers bytes 486 to 494, since 486 + 9 = 495 is exclusive; a further
			// getter would start at 495.
			return loadString(49, 486, 9);
		}
	}
}
