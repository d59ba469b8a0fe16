/*
 * Holds a table of UTF-8 text in a byte array, which the static constructor unmasks once and in
 * place, and hands out pieces of it through numbered accessors. Each GetStringN returns its slot
 * in stringCache. When that slot is still null, it first calls DecodeString with a fixed offset
 * and byte length, which turns that range into a string and stores it for later calls. The ranges
 * lie back to back: each offset is the previous offset plus the previous length, so GetString0
 * covers bytes 0 to 49 and GetString1 starts at 50. The runtime runs the static constructor before
 * any accessor, so the bytes are always unmasked before they are read.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace App.Codes.Localization
{
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class LocalizedStrings
	{
		/// <summary>
		/// Holds the masked bytes until the static constructor rewrites them. After that it holds
		/// UTF-8 text and must not be passed through the loop again, because a second XOR pass
		/// would put the mask back.
		/// </summary>
		internal static byte[] encodedData;

		/// <summary>
		/// One slot per accessor, indexed by the number in the accessor's name. Null means that
		/// slot has not been decoded yet.
		/// </summary>
		internal static string[] stringCache;

		/// <summary>
		/// Decodes length bytes starting at offset and caches the result in stringCache[index]. The
		/// caller supplies all three numbers, so they must match the accessor that owns the slot,
		/// and a range that runs past encodedData makes GetString throw. No lock is taken, so two
		/// threads may both decode the same slot; each one stores the same text.
		/// </summary>
		private static string DecodeString(int index, int offset, int length)
		{
			var text = Encoding.UTF8.GetString(encodedData, offset, length);
			// The string is stored before it is returned, so the next call for this index finds it
			// through the ?? check and skips decoding.
			stringCache[index] = text;
			return text;
		}

		public static string GetString0()
		{
			// The null-coalescing check limits decoding to the first call for each slot when calls
			// come from one thread. The 50 bytes of this range end exactly where GetString1's
			// range begins at 50.
			return stringCache[0] ?? DecodeString(0, 0, 50);
		}

		public static string GetString1()
		{
			return stringCache[1] ?? DecodeString(1, 50, 16);
		}

		public static string GetString2()
		{
			return stringCache[2] ?? DecodeString(2, 66, 25);
		}

		public static string GetString3()
		{
			return stringCache[3] ?? DecodeString(3, 91, 15);
		}

		public static string GetString4()
		{
			return stringCache[4] ?? DecodeString(4, 106, 30);
		}

		public static string GetString5()
		{
			return stringCache[5] ?? DecodeString(5, 136, 20);
		}

		public static string GetString6()
		{
			return stringCache[6] ?? DecodeString(6, 156, 45);
		}

		public static string GetString7()
		{
			return stringCache[7] ?? DecodeString(7, 201, 31);
		}

		public static string GetString8()
		{
			return stringCache[8] ?? DecodeString(8, 232, 22);
		}

		public static string GetString9()
		{
			return stringCache[9] ?? DecodeString(9, 254, 32);
		}

		public static string GetString10()
		{
			return stringCache[10] ?? DecodeString(10, 286, 32);
		}

		public static string GetString11()
		{
			return stringCache[11] ?? DecodeString(11, 318, 28);
		}

		public static string GetString12()
		{
			return stringCache[12] ?? DecodeString(12, 346, 17);
		}

		public static string GetString13()
		{
			return stringCache[13] ?? DecodeString(13, 363, 28);
		}

		public static string GetString14()
		{
			return stringCache[14] ?? DecodeString(14, 391, 12);
		}

		public static string GetString15()
		{
			return stringCache[15] ?? DecodeString(15, 403, 16);
		}

		public static string GetString16()
		{
			// Offset 419 with length 0 reads no bytes, and GetString17 starts at the same offset
			// 419.
			return stringCache[16] ?? DecodeString(16, 419, 0);
		}

		public static string GetString17()
		{
			return stringCache[17] ?? DecodeString(17, 419, 10);
		}

		public static string GetString18()
		{
			// GetString18 through GetString27 each take 36 bytes, so their offsets step by 36:
			// 429, 465, 501, and so on up to 753.
			return stringCache[18] ?? DecodeString(18, 429, 36);
		}

		public static string GetString19()
		{
			return stringCache[19] ?? DecodeString(19, 465, 36);
		}

		public static string GetString20()
		{
			return stringCache[20] ?? DecodeString(20, 501, 36);
		}

		public static string GetString21()
		{
			return stringCache[21] ?? DecodeString(21, 537, 36);
		}

		public static string GetString22()
		{
			return stringCache[22] ?? DecodeString(22, 573, 36);
		}

		public static string GetString23()
		{
			return stringCache[23] ?? DecodeString(23, 609, 36);
		}

		public static string GetString24()
		{
			return stringCache[24] ?? DecodeString(24, 645, 36);
		}

		public static string GetString25()
		{
			return stringCache[25] ?? DecodeString(25, 681, 36);
		}

		public static string GetString26()
		{
			return stringCache[26] ?? DecodeString(26, 717, 36);
		}

		public static string GetString27()
		{
			return stringCache[27] ?? DecodeString(27, 753, 36);
		}

		public static string GetString28()
		{
			// This is the final range, one byte at offset 789, directly after GetString27's 36
			// bytes (753 + 36 = 789).
			return stringCache[28] ?? DecodeString(28, 789, 1);
		}

		static LocalizedStrings()
		{
			// Sized 29 to match GetString0 through GetString28. Adding an accessor requires a
			// larger array, or its index throws.
			stringCache = new string[29];
			encodedData = new byte[] { 227, 229, 235, 232, 234, 129, 225, 200, 214, 194, 204, 241, 212, 200, 138, 245, 214, 206, 223, 208, 208, 204, 146, 251, 219, 223, 220, 230, 223, 195, 220, 248, 239, 255, 233, 229, 220, 224, 232, 254, 172, 209, 229, 242, 233, 242, 246, 230, 255, 232, 219, 246, 240, 235, 243, 232, 224, 213, 226, 240, 251, 242, 192, 240, 146, 159, 172, 128, 157, 155, 158, 132, 128, 150, 148, 136, 137, 137, 179, 140, 148, 159, 151, 142, 189, 158, 140, 137, 155, 156, 158, 180, 142, 148, 145, 134, 185, 135, 169, 171, 171, 163, 152, 168, 186, 183, 143, 167, 160, 180, 161, 177, 136, 190, 180, 184, 170, 182, 170, 184, 134, 188, 128, 189, 183, 185, 177, 153, 75, 73, 77, 69, 122, 74, 84, 89, 109, 81, 73, 64, 72, 83, 69, 81, 83, 84, 86, 127, 76, 94, 81, 88, 102, 86, 72, 69, 102, 88, 71, 92, 126, 98, 103, 103, 79, 97, 104, 73, 107, 110, 101, 111, 117, 110, 107, 107, 105, 88, 119, 119, 106, 109, 115, 113, 69, 122, 126, 117, 121, 96, 87, 116, 26, 31, 1, 6, 0, 59, 9, 21, 22, 51, 18, 14, 0, 14, 8, 0, 59, 21, 28, 52, 31, 11, 25, 15, 27, 18, 28, 38, 31, 25, 16, 26, 61, 8, 41, 57, 58, 38, 35, 35, 16, 34, 41, 45, 21, 34, 40, 32, 57, 47, 49, 54, 48, 25, 46, 60, 63, 54, 4, 52, 46, 35, 6, 58, 222, 202, 220, 192, 193, 193, 254, 200, 206, 194, 212, 200, 208, 194, 240, 202, 234, 215, 217, 215, 219, 243, 221, 223, 215, 223, 228, 212, 206, 195, 230, 218, 254, 234, 252, 224, 225, 225, 222, 232, 238, 226, 244, 232, 240, 226, 208, 234, 194, 218, 224, 240, 237, 211, 253, 255, 247, 255, 196, 244, 238, 227, 199, 240, 134, 142, 139, 157, 168, 134, 148, 140, 150, 138, 143, 143, 182, 136, 141, 139, 142, 183, 153, 155, 155, 147, 168, 152, 138, 135, 164, 131, 159, 154, 163, 156, 164, 175, 167, 190, 141, 174, 188, 185, 171, 172, 174, 135, 175, 171, 168, 146, 179, 175, 176, 148, 187, 171, 189, 177, 128, 188, 180, 146, 185, 186, 185, 180, 68, 79, 123, 93, 79, 91, 73, 102, 77, 77, 84, 84, 84, 65, 77, 73, 78, 94, 74, 106, 74, 252, 152, 95, 87, 19, 85, 88, 88, 81, 247, 137, 109, 110, 102, 90, 90, 78, 78, 93, 80, 76, 70, 72, 74, 50, 50, 49, 47, 34, 125, 45, 44, 50, 42, 41, 43, 113, 61, 37, 47, 32, 38, 56, 8, 15, 91, 91, 67, 87, 88, 84, 4, 7, 2, 84, 5, 1, 85, 1, 73, 74, 65, 79, 29, 70, 74, 27, 22, 94, 71, 64, 66, 19, 89, 65, 123, 47, 124, 100, 47, 126, 125, 121, 111, 34, 38, 120, 37, 33, 34, 117, 109, 61, 96, 61, 108, 109, 109, 104, 107, 106, 101, 99, 111, 122, 98, 52, 206, 159, 133, 157, 156, 159, 202, 128, 154, 199, 153, 153, 139, 197, 148, 195, 138, 222, 128, 136, 135, 134, 143, 133, 132, 135, 134, 213, 132, 131, 130, 211, 179, 166, 186, 184, 185, 184, 161, 185, 178, 225, 225, 172, 228, 183, 226, 231, 183, 170, 253, 255, 175, 175, 169, 171, 241, 160, 241, 165, 162, 242, 240, 160, 137, 219, 208, 216, 215, 194, 220, 218, 128, 134, 205, 213, 223, 223, 135, 200, 195, 201, 201, 154, 211, 205, 206, 202, 151, 193, 149, 149, 198, 194, 198, 148, 174, 252, 174, 249, 251, 173, 249, 174, 240, 238, 247, 244, 240, 164, 233, 241, 191, 191, 190, 244, 191, 230, 186, 237, 255, 228, 178, 226, 183, 177, 183, 183, 76, 73, 78, 72, 29, 31, 25, 25, 22, 27, 70, 25, 71, 10, 66, 67, 12, 14, 21, 13, 7, 91, 10, 16, 83, 0, 8, 83, 27, 6, 81, 1, 107, 63, 61, 63, 104, 107, 56, 52, 52, 58, 56, 51, 49, 48, 60, 48, 47, 54, 123, 40, 45, 123, 49, 41, 43, 112, 117, 60, 116, 39, 117, 115, 71, 92, 94, 95, 89, 94, 89, 9, 0, 80, 80, 82, 83, 83, 93, 84, 79, 76, 65, 77, 78, 82, 77, 78, 69, 66, 93, 69, 69, 66, 76, 88, 114, 47, 125, 126, 99, 120, 126, 120, 114, 123, 118, 115, 116, 116, 112, 116, 59, 57, 111, 111, 59, 103, 104, 57, 49, 126, 104, 51, 101, 101, 121, 97, 200, 205, 201, 132, 151, 157, 205, 201, 143, 193, 193, 195, 150, 193, 148, 195, 220, 143, 219, 129, 139, 133 };
			// Each byte is XORed with its own position and with 170. The XOR is computed as an int
			// and cast back to byte, so only the low 8 bits of the position count: position 300
			// contributes 300 & 255 = 44. This runs once, before any accessor reads the array, and
			// DecodeString relies on the bytes already being plain UTF-8.
			for (int index = 0; index < encodedData.Length; index++)
			{
				encodedData[index] = (byte)(encodedData[index] ^ index ^ 170);
			}
		}
	}
}
