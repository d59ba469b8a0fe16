/*
 * Serves a fixed set of 78 strings that are stored as masked UTF-8 bytes and turned back into text
 * only when first asked for. The static constructor unmasks the whole byte table in place, once,
 * before any getter can run. Each GetStringNN getter then reads its own slot in DecodedStrings.
 * When that slot is still null, the getter calls Decode with its slot number, byte offset and byte
 * length, and Decode builds the string and stores it for later calls. The byte slices named by the
 * getters follow one another with no gaps or overlaps, from offset 0 up to 1879. AutomenuIcons
 * reads GetString71 to GetString77 as GUID text.
 */
using BeamOnPathFavorites;
using System.Runtime.InteropServices;
using System.Text;

namespace Resources
{
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class ApplicationSession
	{
		/// <summary>
		/// One cache slot per getter, indices 0 to 77; a null slot means that string has not been
		/// decoded yet. The length of 78 must equal the highest getter index plus one, or the last
		/// getter throws IndexOutOfRangeException when it stores its result.
		/// </summary>
		internal static string[] DecodedStrings = new string[78];

		/// <summary>
		/// Holds the masked bytes until the static constructor runs, and the plain UTF-8 bytes
		/// after it, because the unmasking overwrites this same array. Each getter names a slice of
		/// it by offset and length. Adding a string means appending bytes masked for their absolute
		/// positions, plus a getter whose offset is the previous getter's offset plus its length.
		/// </summary>
		internal static byte[] EncodedBytes = new byte[] { 203, 217, 218, 198, 217, 202, 200, 202, 199, 235, 197, 205, 214, 238, 199, 202, 212, 228, 232, 223, 223, 219, 227, 212, 220, 236, 227, 197, 215, 213, 235, 192, 231, 252, 233, 231, 234, 234, 224, 227, 203, 224, 239, 239, 217, 211, 246, 236, 247, 246, 253, 247, 193, 216, 249, 245, 224, 230, 254, 246, 250, 244, 231, 216, 133, 143, 141, 133, 190, 128, 133, 131, 150, 208, 164, 145, 128, 134, 128, 186, 147, 149, 167, 138, 138, 158, 158, 141, 158, 146, 158, 148, 133, 131, 149, 151, 149, 191, 186, 160, 163, 162, 169, 163, 157, 164, 165, 169, 180, 178, 170, 162, 169, 175, 185, 187, 129, 171, 174, 180, 191, 190, 181, 191, 137, 164, 160, 186, 233, 180, 123, 93, 237, 139, 78, 72, 125, 66, 85, 82, 84, 78, 71, 77, 78, 94, 86, 84, 91, 75, 93, 81, 109, 65, 95, 85, 105, 88, 90, 106, 122, 106, 124, 97, 81, 106, 116, 121, 103, 113, 110, 96, 106, 88, 107, 117, 127, 105, 121, 109, 119, 112, 114, 66, 123, 119, 89, 95, 85, 86, 80, 59, 39, 14, 28, 8, 2, 63, 30, 2, 76, 51, 12, 20, 1, 14, 10, 22, 84, 57, 29, 24, 19, 12, 82, 50, 28, 35, 17, 5, 30, 89, 38, 16, 57, 36, 61, 59, 45, 42, 63, 14, 45, 45, 46, 36, 37, 51, 45, 42, 52, 15, 57, 59, 50, 58, 20, 56, 51, 55, 53, 35, 2, 50, 44, 33, 227, 197, 204, 192, 216, 198, 200, 216, 195, 207, 244, 211, 207, 202, 201, 204, 212, 220, 236, 214, 209, 211, 200, 212, 194, 231, 213, 201, 194, 254, 218, 197, 255, 255, 204, 236, 233, 253, 233, 232, 206, 226, 226, 228, 234, 211, 225, 253, 238, 214, 241, 237, 236, 250, 200, 239, 251, 254, 253, 248, 248, 240, 192, 250, 133, 135, 156, 128, 158, 187, 137, 149, 150, 172, 146, 136, 135, 137, 144, 132, 142, 146, 151, 151, 184, 141, 157, 144, 151, 167, 149, 137, 130, 184, 134, 156, 175, 165, 188, 168, 186, 166, 163, 163, 129, 172, 174, 181, 180, 168, 168, 129, 191, 168, 187, 171, 183, 175, 168, 180, 189, 189, 128, 190, 165, 190, 160, 188, 69, 69, 105, 71, 74, 107, 69, 64, 71, 77, 83, 72, 73, 73, 87, 102, 85, 85, 76, 75, 81, 83, 107, 84, 92, 87, 95, 70, 117, 86, 68, 65, 99, 100, 102, 93, 107, 119, 120, 93, 109, 112, 105, 117, 111, 104, 106, 67, 104, 122, 117, 124, 74, 122, 100, 105, 66, 97, 127, 119, 127, 123, 113, 88, 11, 31, 13, 27, 7, 14, 0, 58, 11, 13, 4, 14, 17, 36, 5, 21, 14, 18, 23, 23, 45, 26, 16, 24, 17, 7, 52, 30, 2, 4, 56, 20, 40, 46, 36, 29, 43, 55, 56, 30, 39, 47, 37, 34, 50, 1, 45, 61, 59, 47, 49, 54, 48, 15, 51, 52, 60, 39, 28, 48, 52, 50, 56, 1, 207, 211, 220, 250, 203, 195, 201, 206, 214, 243, 193, 213, 206, 235, 197, 199, 223, 215, 236, 220, 198, 203, 239, 216, 222, 214, 211, 197, 229, 194, 198, 211, 235, 232, 237, 197, 239, 237, 233, 225, 214, 230, 248, 245, 210, 245, 237, 232, 247, 242, 246, 254, 202, 240, 214, 242, 251, 253, 228, 195, 243, 225, 241, 231, 153, 142, 188, 134, 129, 131, 152, 132, 146, 183, 133, 153, 146, 179, 150, 140, 151, 150, 145, 151, 153, 171, 147, 183, 157, 154, 158, 133, 162, 152, 155, 153, 190, 162, 184, 157, 171, 183, 184, 153, 176, 170, 173, 142, 182, 179, 173, 170, 180, 143, 185, 187, 178, 186, 148, 184, 179, 183, 181, 163, 130, 178, 172, 161, 126, 89, 65, 68, 121, 70, 66, 73, 77, 84, 99, 64, 86, 83, 77, 74, 84, 108, 81, 77, 86, 80, 73, 73, 102, 65, 89, 92, 91, 94, 90, 82, 94, 100, 103, 101, 122, 102, 124, 89, 103, 123, 116, 67, 99, 102, 105, 74, 116, 75, 121, 109, 118, 48, 85, 83, 81, 82, 84, 63, 91, 114, 96, 116, 6, 59, 26, 6, 64, 63, 0, 24, 5, 10, 14, 18, 72, 37, 1, 4, 23, 8, 86, 54, 16, 47, 29, 9, 26, 72, 19, 30, 27, 7, 27, 27, 47, 37, 60, 102, 45, 32, 34, 57, 48, 44, 44, 50, 105, 51, 54, 44, 55, 54, 49, 55, 57, 112, 62, 56, 51, 62, 35, 62, 56, 39, 53, 33, 194, 223, 218, 192, 195, 198, 194, 201, 203, 213, 201, 197, 211, 198, 200, 198, 213, 213, 204, 203, 209, 211, 146, 197, 211, 222, 220, 243, 195, 195, 192, 218, 228, 220, 225, 237, 250, 231, 196, 232, 235, 228, 232, 245, 207, 244, 195, 233, 245, 249, 249, 245, 206, 237, 243, 237, 247, 225, 228, 232, 197, 242, 248, 240, 137, 159, 141, 141, 193, 166, 162, 174, 163, 167, 206, 172, 131, 147, 133, 137, 170, 137, 151, 215, 174, 147, 137, 154, 155, 157, 131, 223, 180, 146, 149, 152, 185, 229, 135, 167, 158, 174, 184, 165, 249, 160, 175, 172, 182, 168, 170, 160, 180, 175, 247, 186, 177, 177, 168, 175, 189, 191, 163, 254, 162, 165, 189, 184, 71, 66, 70, 78, 1, 77, 73, 76, 79, 80, 79, 79, 86, 70, 80, 77, 78, 73, 81, 84, 77, 90, 80, 88, 81, 71, 95, 67, 85, 88, 90, 65, 120, 100, 100, 39, 118, 110, 97, 97, 75, 112, 83, 100, 118, 102, 118, 100, 110, 119, 97, 84, 113, 123, 121, 94, 122, 118, 115, 122, 115, 115, 59, 92, 36, 40, 41, 45, 64, 34, 9, 25, 3, 15, 48, 19, 9, 73, 52, 9, 15, 28, 17, 23, 13, 81, 62, 24, 19, 30, 3, 95, 57, 25, 36, 20, 62, 35, 115, 42, 33, 34, 60, 34, 44, 38, 46, 53, 105, 36, 43, 43, 46, 41, 55, 53, 45, 112, 40, 47, 59, 62, 61, 56, 56, 48, 123, 55, 207, 202, 197, 218, 193, 193, 220, 204, 214, 203, 212, 211, 207, 202, 208, 196, 216, 215, 221, 218, 209, 209, 200, 207, 221, 223, 158, 201, 215, 218, 216, 143, 237, 249, 225, 237, 225, 237, 230, 210, 241, 230, 236, 222, 234, 238, 247, 241, 238, 227, 236, 198, 241, 237, 245, 248, 252, 231, 207, 245, 255, 229, 231, 240, 134, 180, 135, 155, 135, 138, 130, 153, 189, 135, 137, 147, 147, 148, 129, 186, 138, 154, 138, 152, 147, 160, 140, 145, 147, 157, 149, 130, 147, 135, 171, 196, 185, 174, 184, 150, 252, 188, 169, 189, 157, 240, 178, 174, 178, 191, 155, 177, 191, 163, 172, 171, 177, 171, 131, 173, 179, 167, 184, 142, 162, 178, 172, 161, 67, 69, 88, 92, 90, 112, 94, 66, 86, 124, 80, 64, 82, 79, 67, 87, 83, 95, 103, 80, 80, 79, 73, 73, 109, 65, 95, 69, 115, 69, 70, 90, 120, 43, 97, 103, 46, 95, 106, 108, 102, 74, 110, 82, 114, 102, 102, 70, 117, 117, 126, 112, 121, 106, 110, 124, 102, 122, 127, 127, 85, 120, 122, 97, 24, 4, 4, 83, 78, 48, 10, 2, 16, 14, 7, 19, 9, 18, 20, 22, 31, 11, 25, 11, 31, 11, 19, 15, 67, 31, 25, 2, 2, 3, 6, 28, 39, 38, 23, 61, 33, 32, 32, 47, 35, 49, 34, 52, 50, 51, 43, 43, 5, 47, 42, 48, 51, 50, 3, 58, 55, 59, 34, 36, 56, 48, 54, 32, 222, 223, 199, 199, 241, 219, 222, 196, 207, 206, 255, 210, 210, 200, 215, 214, 216, 206, 204, 205, 209, 209, 227, 201, 192, 218, 221, 220, 233, 196, 192, 218, 249, 248, 215, 251, 235, 249, 233, 255, 241, 230, 175, 200, 200, 196, 197, 193, 180, 214, 253, 237, 255, 243, 204, 239, 253, 189, 192, 253, 227, 240, 253, 251, 153, 197, 170, 140, 143, 130, 159, 195, 173, 141, 176, 128, 146, 143, 223, 134, 149, 150, 136, 150, 144, 154, 146, 137, 221, 144, 159, 159, 130, 133, 155, 153, 185, 228, 161, 167, 189, 170, 190, 185, 171, 172, 174, 172, 169, 163, 161, 234, 184, 190, 185, 180, 173, 176, 178, 173, 179, 167, 184, 188, 185, 179, 177, 188, 68, 88, 77, 91, 90, 92, 73, 65, 71, 64, 84, 78, 84, 68, 75, 75, 78, 73, 87, 85, 16, 71, 93, 80, 94, 2, 0, 84, 4, 81, 7, 80, 107, 38, 58, 48, 111, 60, 33, 52, 55, 55, 49, 44, 62, 53, 48, 100, 55, 34, 123, 127, 122, 43, 126, 127, 42, 34, 41, 39, 32, 38, 58, 37, 90, 88, 95, 73, 70, 60, 94, 94, 87, 41, 50, 72, 47, 9, 23, 0, 8, 15, 58, 28, 31, 18, 51, 19, 34, 18, 4, 25, 53, 24, 25, 24, 43, 37, 44, 26, 58, 46, 56, 40, 17, 23, 1, 3, 22, 21, 11, 3, 19, 23, 29, 48, 48, 127, 59, 56, 33, 48, 56, 61, 57, 36, 39, 48, 196, 206, 218, 137, 254, 201, 205, 201, 130, 206, 213, 210, 213, 135, 201, 192, 210, 201, 152, 216, 210, 204, 156, 143, 146, 248, 209, 223, 194, 210, 218, 149, 232, 238, 225, 231, 230, 238, 224, 249, 231, 237, 193, 239, 166, 226, 246, 247, 245, 233, 184, 246, 253, 252, 233, 239, 224, 246, 244, 177, 225, 255, 253, 249, 143, 203, 152, 155, 129, 140, 137, 158, 145, 138, 142, 134, 198, 134, 196, 129, 159, 151, 157, 141, 155, 155, 220, 141, 147, 135, 152, 151, 144, 194, 192, 204, 174, 249, 241, 228, 250, 250, 254, 252, 239, 247, 240, 160, 240, 234, 165, 252, 239, 234, 245, 238, 230, 236, 186, 187, 230, 231, 182, 181, 224, 239, 227, 177, 29, 77, 78, 79, 28, 25, 26, 0, 22, 64, 68, 24, 11, 19, 28, 67, 12, 22, 0, 14, 93, 11, 17, 92, 83, 3, 83, 85, 80, 84, 7, 4, 107, 59, 58, 56, 108, 60, 110, 56, 102, 50, 100, 44, 51, 99, 55, 48, 55, 47, 41, 120, 44, 50, 125, 124, 34, 38, 61, 37, 46, 34, 118, 35, 90, 13, 90, 94, 8, 93, 92, 9, 7, 2, 5, 85, 0, 80, 81, 72, 78, 78, 77, 65, 83, 75, 29, 27, 74, 94, 17, 73, 78, 22, 89, 16, 124, 124, 41, 40, 122, 43, 42, 47, 115, 33, 117, 34, 118, 116, 33, 38, 98, 63, 110, 116, 59, 107, 111, 107, 127, 103, 98, 105, 102, 122, 108, 55, 153, 159, 133, 156, 151, 155, 154, 159, 192, 197, 151, 145, 192, 159, 145, 144, 139, 223, 136, 143, 142, 217, 142, 144, 209, 132, 212, 137, 155, 131, 135, 208, 189, 166, 177, 184, 189, 188, 161, 188, 225, 229, 182, 178, 228, 190, 181, 183, 248, 250, 172, 169, 167, 172, 250, 252, 162, 171, 164, 188, 245, 242, 161, 247, 199, 223, 217, 136, 218, 194, 141, 221, 210, 213, 205, 217, 210, 215, 211, 208, 195, 154, 206, 202, 200, 207, 202 };

		/// <summary>
		/// Runs once, after the field initializers above have filled EncodedBytes and before the
		/// first access to any member of the class, so no getter can see masked bytes. Running the
		/// loop a second time would re-apply the same mask and restore the masked bytes, since XOR
		/// with the same value undoes itself.
		/// </summary>
		static ApplicationSession()
		{
			// Unmasks every byte of the array in a single pass, including any bytes past the end
			// of the last slice.
			for (int index = 0; index < EncodedBytes.Length; index++)
			{
				// The expression is computed as an int and then cast to byte, so only the low
				// eight bits of index count: the mask is (index mod 256) ^ 170. At index 1 the
				// mask is 1 ^ 170 = 171. At index 256 it wraps back to 0 ^ 170 = 170, the same
				// mask as index 0.
				EncodedBytes[index] = (byte)(EncodedBytes[index] ^ index ^ 170);
			}
		}

		/// <summary>
		/// Turns one byte slice into a string and records it in the cache slot, so each getter pays
		/// for the conversion only on its first call. The offset and length count bytes, not
		/// characters, so a slice holding multi-byte UTF-8 sequences yields fewer chars than its
		/// length. If offset plus length runs past the end of EncodedBytes, GetString throws
		/// ArgumentOutOfRangeException before anything is stored, and the slot stays null.
		/// </summary>
		private static string Decode(int index, int offset, int length)
		{
			// Invalid byte sequences are not rejected here; Encoding.UTF8 replaces them with
			// U+FFFD.
			string text = Encoding.UTF8.GetString(EncodedBytes, offset, length);
			// Two threads calling the same getter at once can both decode and both store. Each
			// stores an equal string, and the cache keeps whichever write lands last.
			DecodedStrings[index] = text;
			return text;
		}

		/// <summary>
		/// Every getter follows this pattern: the ?? returns the cached string when the slot is
		/// filled and otherwise decodes it. GetString00 reads bytes 0 to 4 (offset 0, length 5).
		/// </summary>
		public static string GetString00()
		{
			return DecodedStrings[0] ?? Decode(0, 0, 5);
		}

		/// <summary>
		/// Starts at 5, where the slice of GetString00 ends (0 + 5). Each later offset is likewise
		/// the previous offset plus the previous length.
		/// </summary>
		public static string GetString01()
		{
			return DecodedStrings[1] ?? Decode(1, 5, 4);
		}

		public static string GetString02()
		{
			return DecodedStrings[2] ?? Decode(2, 9, 4);
		}

		public static string GetString03()
		{
			return DecodedStrings[3] ?? Decode(3, 13, 27);
		}

		public static string GetString04()
		{
			return DecodedStrings[4] ?? Decode(4, 40, 20);
		}

		public static string GetString05()
		{
			return DecodedStrings[5] ?? Decode(5, 60, 3);
		}

		public static string GetString06()
		{
			return DecodedStrings[6] ?? Decode(6, 63, 12);
		}

		public static string GetString07()
		{
			return DecodedStrings[7] ?? Decode(7, 75, 12);
		}

		public static string GetString08()
		{
			return DecodedStrings[8] ?? Decode(8, 87, 5);
		}

		public static string GetString09()
		{
			return DecodedStrings[9] ?? Decode(9, 92, 20);
		}

		public static string GetString10()
		{
			return DecodedStrings[10] ?? Decode(10, 112, 18);
		}

		public static string GetString11()
		{
			return DecodedStrings[11] ?? Decode(11, 130, 17);
		}

		public static string GetString12()
		{
			return DecodedStrings[12] ?? Decode(12, 147, 39);
		}

		/// <summary>
		/// Offset 186 = 147 + 39, following GetString12. This slice covers bytes 186 through 230,
		/// and GetString14 picks up at 231.
		/// </summary>
		public static string GetString13()
		{
			return DecodedStrings[13] ?? Decode(13, 186, 45);
		}

		public static string GetString14()
		{
			return DecodedStrings[14] ?? Decode(14, 231, 25);
		}

		public static string GetString15()
		{
			return DecodedStrings[15] ?? Decode(15, 256, 29);
		}

		public static string GetString16()
		{
			return DecodedStrings[16] ?? Decode(16, 285, 20);
		}

		public static string GetString17()
		{
			return DecodedStrings[17] ?? Decode(17, 305, 24);
		}

		public static string GetString18()
		{
			return DecodedStrings[18] ?? Decode(18, 329, 20);
		}

		public static string GetString19()
		{
			return DecodedStrings[19] ?? Decode(19, 349, 29);
		}

		/// <summary>
		/// 45 bytes from offset 378; this and GetString13 are the two 45-byte slices.
		/// </summary>
		public static string GetString20()
		{
			return DecodedStrings[20] ?? Decode(20, 378, 45);
		}

		public static string GetString21()
		{
			return DecodedStrings[21] ?? Decode(21, 423, 17);
		}

		public static string GetString22()
		{
			return DecodedStrings[22] ?? Decode(22, 440, 28);
		}

		public static string GetString23()
		{
			return DecodedStrings[23] ?? Decode(23, 468, 19);
		}

		public static string GetString24()
		{
			return DecodedStrings[24] ?? Decode(24, 487, 28);
		}

		public static string GetString25()
		{
			return DecodedStrings[25] ?? Decode(25, 515, 19);
		}

		public static string GetString26()
		{
			return DecodedStrings[26] ?? Decode(26, 534, 22);
		}

		public static string GetString27()
		{
			return DecodedStrings[27] ?? Decode(27, 556, 33);
		}

		public static string GetString28()
		{
			return DecodedStrings[28] ?? Decode(28, 589, 26);
		}

		public static string GetString29()
		{
			return DecodedStrings[29] ?? Decode(29, 615, 25);
		}

		public static string GetString30()
		{
			return DecodedStrings[30] ?? Decode(30, 640, 17);
		}

		public static string GetString31()
		{
			return DecodedStrings[31] ?? Decode(31, 657, 26);
		}

		public static string GetString32()
		{
			return DecodedStrings[32] ?? Decode(32, 683, 10);
		}

		/// <summary>
		/// 102 bytes from offset 693 through 794; GetString34 starts at 795 = 693 + 102.
		/// </summary>
		public static string GetString33()
		{
			return DecodedStrings[33] ?? Decode(33, 693, 102);
		}

		public static string GetString34()
		{
			return DecodedStrings[34] ?? Decode(34, 795, 17);
		}

		public static string GetString35()
		{
			return DecodedStrings[35] ?? Decode(35, 812, 16);
		}

		public static string GetString36()
		{
			return DecodedStrings[36] ?? Decode(36, 828, 8);
		}

		/// <summary>
		/// 100 bytes from offset 836, ending at 935; GetString38 continues at 936.
		/// </summary>
		public static string GetString37()
		{
			return DecodedStrings[37] ?? Decode(37, 836, 100);
		}

		public static string GetString38()
		{
			return DecodedStrings[38] ?? Decode(38, 936, 22);
		}

		/// <summary>
		/// 97 bytes from offset 958 to 1054, after which the short slices of GetString40 to
		/// GetString42 begin at 1055.
		/// </summary>
		public static string GetString39()
		{
			return DecodedStrings[39] ?? Decode(39, 958, 97);
		}

		/// <summary>
		/// A one-byte slice at offset 1055 yields a string of exactly one char: the byte itself if
		/// it is below 0x80, otherwise the UTF-8 replacement character.
		/// </summary>
		public static string GetString40()
		{
			return DecodedStrings[40] ?? Decode(40, 1055, 1);
		}

		/// <summary>
		/// A length of 0 reads no bytes, so offset 1056 is shared with GetString42 and the position
		/// in the table does not advance.
		/// </summary>
		public static string GetString41()
		{
			return DecodedStrings[41] ?? Decode(41, 1056, 0);
		}

		/// <summary>
		/// Offset 1056 is 1055 + 1 from GetString40, plus 0 from GetString41.
		/// </summary>
		public static string GetString42()
		{
			return DecodedStrings[42] ?? Decode(42, 1056, 4);
		}

		public static string GetString43()
		{
			return DecodedStrings[43] ?? Decode(43, 1060, 12);
		}

		public static string GetString44()
		{
			return DecodedStrings[44] ?? Decode(44, 1072, 14);
		}

		public static string GetString45()
		{
			return DecodedStrings[45] ?? Decode(45, 1086, 14);
		}

		public static string GetString46()
		{
			return DecodedStrings[46] ?? Decode(46, 1100, 15);
		}

		public static string GetString47()
		{
			return DecodedStrings[47] ?? Decode(47, 1115, 5);
		}

		public static string GetString48()
		{
			return DecodedStrings[48] ?? Decode(48, 1120, 5);
		}

		public static string GetString49()
		{
			return DecodedStrings[49] ?? Decode(49, 1125, 5);
		}

		public static string GetString50()
		{
			return DecodedStrings[50] ?? Decode(50, 1130, 9);
		}

		public static string GetString51()
		{
			return DecodedStrings[51] ?? Decode(51, 1139, 13);
		}

		public static string GetString52()
		{
			return DecodedStrings[52] ?? Decode(52, 1152, 14);
		}

		public static string GetString53()
		{
			return DecodedStrings[53] ?? Decode(53, 1166, 14);
		}

		/// <summary>
		/// 41 bytes from offset 1180; the next slice starts at 1221 = 1180 + 41, where GetString55
		/// reads a single byte.
		/// </summary>
		public static string GetString54()
		{
			return DecodedStrings[54] ?? Decode(54, 1180, 41);
		}

		public static string GetString55()
		{
			return DecodedStrings[55] ?? Decode(55, 1221, 1);
		}

		public static string GetString56()
		{
			return DecodedStrings[56] ?? Decode(56, 1222, 4);
		}

		public static string GetString57()
		{
			return DecodedStrings[57] ?? Decode(57, 1226, 5);
		}

		public static string GetString58()
		{
			return DecodedStrings[58] ?? Decode(58, 1231, 10);
		}

		public static string GetString59()
		{
			return DecodedStrings[59] ?? Decode(59, 1241, 4);
		}

		public static string GetString60()
		{
			return DecodedStrings[60] ?? Decode(60, 1245, 13);
		}

		public static string GetString61()
		{
			return DecodedStrings[61] ?? Decode(61, 1258, 20);
		}

		public static string GetString62()
		{
			return DecodedStrings[62] ?? Decode(62, 1278, 18);
		}

		public static string GetString63()
		{
			return DecodedStrings[63] ?? Decode(63, 1296, 26);
		}

		/// <summary>
		/// The longest slice, 111 bytes from offset 1322 to 1432; GetString65 begins at 1433 = 1322
		/// + 111.
		/// </summary>
		public static string GetString64()
		{
			return DecodedStrings[64] ?? Decode(64, 1322, 111);
		}

		public static string GetString65()
		{
			return DecodedStrings[65] ?? Decode(65, 1433, 36);
		}

		public static string GetString66()
		{
			return DecodedStrings[66] ?? Decode(66, 1469, 15);
		}

		public static string GetString67()
		{
			return DecodedStrings[67] ?? Decode(67, 1484, 28);
		}

		public static string GetString68()
		{
			return DecodedStrings[68] ?? Decode(68, 1512, 10);
		}

		/// <summary>
		/// 56 bytes from offset 1522. GetString70 follows at 1578 = 1522 + 56 with 49 bytes, ending
		/// at 1626, just before the run of 36-byte slices.
		/// </summary>
		public static string GetString69()
		{
			return DecodedStrings[69] ?? Decode(69, 1522, 56);
		}

		public static string GetString70()
		{
			return DecodedStrings[70] ?? Decode(70, 1578, 49);
		}

		/// <summary>
		/// First of seven 36-byte slices, GetString71 to GetString77, at offsets 1627, 1663, 1699,
		/// 1735, 1771, 1807 and 1843, each 36 past the one before. AutomenuIcons passes each result
		/// to new Guid(string), which throws FormatException unless the text is in a GUID format.
		/// These bytes must therefore keep that form if they are ever changed.
		/// </summary>
		public static string GetString71()
		{
			return DecodedStrings[71] ?? Decode(71, 1627, 36);
		}

		public static string GetString72()
		{
			return DecodedStrings[72] ?? Decode(72, 1663, 36);
		}

		public static string GetString73()
		{
			return DecodedStrings[73] ?? Decode(73, 1699, 36);
		}

		public static string GetString74()
		{
			return DecodedStrings[74] ?? Decode(74, 1735, 36);
		}

		public static string GetString75()
		{
			return DecodedStrings[75] ?? Decode(75, 1771, 36);
		}

		public static string GetString76()
		{
			return DecodedStrings[76] ?? Decode(76, 1807, 36);
		}

		/// <summary>
		/// The last slice, bytes 1843 to 1878. Appending a string means growing DecodedStrings to
		/// 79 and starting the new getter at offset 1879.
		/// </summary>
		public static string GetString77()
		{
			return DecodedStrings[77] ?? Decode(77, 1843, 36);
		}
	}
}
