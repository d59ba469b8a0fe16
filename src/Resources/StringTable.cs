/*
 * Serves fixed text through fourteen accessors backed by one byte array. The static constructor
 * transforms the array in place once. On first use, each accessor has Decode read its slice as
 * UTF-8 and cache it. The slices are back to back, with each offset equal to the previous offset
 * plus its count.
 */
namespace Resources
{
	using System.Runtime.InteropServices;
	using System.Text;

	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class StringTable
	{
		internal static byte[] encodedBytes;

		/// <summary>
		/// One slot per accessor, indexed by the ResourceN number; a null slot means that string
		/// has not been decoded yet.
		/// </summary>
		internal static string[] textCache;

		/// <summary>
		/// Stores the decoded string in its cache slot and returns it in one expression, so later
		/// calls skip decoding.
		/// </summary>
		private static string Decode(int index, int offset, int count)
		{
			return textCache[index] = Encoding.UTF8.GetString(encodedBytes, offset, count);
		}

		public static string Resource0()
		{
			return textCache[0] ?? Decode(0, 0, 56);
		}

		/// <summary>
		/// On the first call textCache[1] is null, so the 26 bytes at offsets 56 through 81 are
		/// decoded; later calls return the stored string.
		/// </summary>
		public static string Resource1()
		{
			return textCache[1] ?? Decode(1, 56, 26);
		}

		public static string Resource2()
		{
			return textCache[2] ?? Decode(2, 82, 1);
		}

		public static string Resource3()
		{
			return textCache[3] ?? Decode(3, 83, 0);
		}

		public static string Resource4()
		{
			return textCache[4] ?? Decode(4, 83, 3);
		}

		public static string Resource5()
		{
			return textCache[5] ?? Decode(5, 86, 3);
		}

		public static string Resource6()
		{
			return textCache[6] ?? Decode(6, 89, 3);
		}

		public static string Resource7()
		{
			return textCache[7] ?? Decode(7, 92, 15);
		}

		public static string Resource8()
		{
			return textCache[8] ?? Decode(8, 107, 1);
		}

		public static string Resource9()
		{
			return textCache[9] ?? Decode(9, 108, 36);
		}

		public static string Resource10()
		{
			return textCache[10] ?? Decode(10, 144, 15);
		}

		public static string Resource11()
		{
			return textCache[11] ?? Decode(11, 159, 32);
		}

		public static string Resource12()
		{
			return textCache[12] ?? Decode(12, 191, 18);
		}

		public static string Resource13()
		{
			return textCache[13] ?? Decode(13, 209, 10);
		}

		static StringTable()
		{
			textCache = new string[14];
			encodedBytes = new byte[] { 227, 229, 235, 232, 234, 129, 225, 200, 214, 194, 204, 241, 212, 200, 138, 245, 214, 206, 223, 208, 
				208, 204, 146, 255, 215, 210, 221, 194, 152, 245, 209, 219, 238, 238, 236, 167, 222, 253, 227, 253, 231, 241, 244, 232, 
				227, 244, 170, 215, 255, 232, 247, 236, 236, 252, 249, 238, 208, 246, 254, 245, 243, 243, 214, 240, 139, 134, 186, 128, 
				140, 141, 131, 131, 160, 150, 148, 149, 137, 137, 176, 128, 130, 143, 194, 200, 208, 223, 206, 211, 210, 192, 222, 209, 
				180, 146, 154, 145, 175, 175, 133, 172, 186, 174, 160, 159, 173, 167, 179, 164, 247, 247, 161, 247, 188, 232, 189, 184, 
				243, 237, 229, 188, 225, 254, 233, 228, 226, 230, 249, 237, 24, 31, 73, 4, 23, 76, 74, 73, 22, 65, 66, 25, 23, 30, 
				18, 19, 11, 21, 8, 9, 13, 8, 28, 21, 97, 1, 3, 4, 124, 101, 29, 124, 100, 120, 109, 123, 122, 77, 105, 99, 102, 102, 
				100, 76, 99, 115, 101, 105, 72, 116, 124, 90, 113, 114, 113, 124, 124, 119, 67, 101, 119, 99, 113, 86, 43, 47, 56, 27, 
				1, 9, 5, 1, 7, 80, 36, 50, 9, 18, 22, 6, 31, 40, 44, 56, 60, 47, 46, 50, 52, 58, 60 };
			// Runs before any accessor can read the array; each byte is XORed with its own index
			// and then with 170, so byte 5 is combined with 5 and 170.
			for (int i = 0; i < encodedBytes.Length; i++)
			{
				encodedBytes[i] = (byte)(encodedBytes[i] ^ (uint)i ^ 170u);
			}
		}
	}
}
