/*
 * Holds every string the licensing code uses as one byte array and turns each string into text on
 * first use. The static constructor transforms the array in place before any accessor can run.
 * Each TextN method then takes a fixed slice of the array, decodes it as UTF-8 and stores it in
 * CachedStrings[N], so later calls reuse the same string.
 */
namespace Localization
{
	using System.Runtime.InteropServices;

	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class StringTable {

      /// <summary>
      /// After the static constructor has run, this holds the transformed bytes that Load slices.
      /// It has exactly 583 bytes.
      /// </summary>
      internal static byte[] EncodedData;

      /// <summary>
      /// One slot per accessor, Text0 to Text20. A null slot means that string has not been read
      /// yet.
      /// </summary>
      internal static string[] CachedStrings;

      /// <summary>
      /// The caller must pass a range that stays inside EncodedData. The result is stored before it
      /// is returned, so the next call to the same accessor skips decoding.
      /// </summary>
      private static string Load(int index, int offset, int count)
      {
          string text = System.Text.Encoding.UTF8.GetString(EncodedData, offset, count);
          CachedStrings[index] = text;
          return text;
      }

      public static string Text0()
      {
          return CachedStrings[0] ?? Load(0, 0, 10);
      }

      public static string Text1()
      {
          // The slices are contiguous: each offset is the previous offset plus its count. For
          // example, Text0 covers 0 plus 10, so Text1 starts at 10, and 10 plus 41 gives 51 for
          // Text2.
          return CachedStrings[1] ?? Load(1, 10, 41);
      }

      public static string Text2()
      {
          return CachedStrings[2] ?? Load(2, 51, 32);
      }

      public static string Text3()
      {
          return CachedStrings[3] ?? Load(3, 83, 26);
      }

      public static string Text4()
      {
          return CachedStrings[4] ?? Load(4, 109, 16);
      }

      public static string Text5()
      {
          return CachedStrings[5] ?? Load(5, 125, 29);
      }

      public static string Text6()
      {
          return CachedStrings[6] ?? Load(6, 154, 28);
      }

      public static string Text7()
      {
          return CachedStrings[7] ?? Load(7, 182, 23);
      }

      public static string Text8()
      {
          return CachedStrings[8] ?? Load(8, 205, 34);
      }

      public static string Text9()
      {
          return CachedStrings[9] ?? Load(9, 239, 28);
      }

      public static string Text10()
      {
          return CachedStrings[10] ?? Load(10, 267, 37);
      }

      public static string Text11()
      {
          // Text11 and Text12 are one byte each. They are used as format strings for DateTime and
          // TimeSpan values in the log messages.
          return CachedStrings[11] ?? Load(11, 304, 1);
      }

      public static string Text12()
      {
          return CachedStrings[12] ?? Load(12, 305, 1);
      }

      public static string Text13()
      {
          return CachedStrings[13] ?? Load(13, 306, 20);
      }

      public static string Text14()
      {
          return CachedStrings[14] ?? Load(14, 326, 15);
      }

      public static string Text15()
      {
          return CachedStrings[15] ?? Load(15, 341, 37);
      }

      public static string Text16()
      {
          return CachedStrings[16] ?? Load(16, 378, 103);
      }

      public static string Text17()
      {
          return CachedStrings[17] ?? Load(17, 481, 29);
      }

      public static string Text18()
      {
          return CachedStrings[18] ?? Load(18, 510, 19);
      }

      public static string Text19()
      {
          return CachedStrings[19] ?? Load(19, 529, 16);
      }

      public static string Text20()
      {
          // The last slice ends at 545 plus 38, which is 583, the length of EncodedData, so
          // together the slices cover the whole array.
          return CachedStrings[20] ?? Load(20, 545, 38);
      }

      /// <summary>
      /// Runs once, before the first static member is used. That guarantees that every Load call
      /// reads bytes that have already been transformed.
      /// </summary>
      static StringTable()
      {
          CachedStrings = new string[21];
          EncodedData = new byte[] {
            155, 153, 157, 156, 156, 154, 153, 155, 146, 148, 233, 239, 229, 230, 224, 139, 247, 222, 204, 216, 210, 239, 206, 210, 156, 224, 213, 195, 192, 222, 215, 208,
            249, 165, 196, 224, 237, 234, 226, 254, 231, 173, 210, 228, 245, 232, 241, 247, 249, 254, 235, 216, 253, 235, 245, 235, 243, 231, 245, 221, 255, 244, 241, 251,
            153, 142, 170, 156, 154, 155, 131, 131, 166, 134, 147, 130, 148, 142, 148, 145, 147, 148, 150, 184, 157, 139, 149, 139, 147, 135, 149, 189, 159, 148, 145, 155,
            185, 174, 138, 188, 186, 187, 163, 163, 150, 170, 180, 173, 163, 132, 165, 171, 185, 190, 180, 155, 171, 171, 168, 178, 188, 135, 181, 169, 162, 155, 189, 182,
            79, 69, 91, 76, 111, 76, 88, 68, 84, 66, 84, 72, 73, 73, 97, 87, 72, 84, 74, 116, 91, 76, 79, 92, 85, 86, 124, 88, 85, 82, 90, 70,
            111, 74, 107, 125, 103, 121, 109, 121, 107, 108, 110, 86, 111, 105, 96, 106, 109, 79, 113, 109, 114, 122, 80, 116, 113, 118, 126, 98, 115, 86, 119, 97,
            3, 29, 13, 58, 26, 14, 24, 24, 17, 55, 5, 25, 18, 41, 1, 18, 54, 18, 27, 28, 16, 12, 25, 47, 23, 2, 5, 20, 5, 3, 54, 0,
            62, 63, 39, 39, 10, 42, 63, 46, 48, 42, 48, 53, 47, 40, 42, 11, 63, 44, 20, 48, 61, 58, 50, 46, 55, 1, 53, 32, 35, 50, 39, 33,
            232, 222, 220, 221, 193, 193, 248, 196, 214, 207, 197, 239, 195, 208, 232, 204, 217, 222, 214, 202, 219, 237, 217, 204, 199, 214, 195, 197, 245, 197, 209, 212,
            254, 226, 231, 231, 203, 253, 254, 226, 240, 206, 229, 242, 245, 230, 227, 224, 213, 248, 204, 235, 231, 191, 232, 242, 178, 240, 248, 244, 245, 252, 180, 249,
            131, 136, 141, 135, 157, 138, 160, 132, 129, 134, 142, 146, 131, 199, 135, 141, 159, 152, 147, 156, 154, 186, 142, 143, 157, 129, 208, 158, 149, 148, 129, 135,
            184, 174, 172, 233, 185, 167, 165, 161, 167, 227, 163, 169, 163, 164, 175, 172, 180, 188, 248, 181, 183, 188, 185, 179, 161, 182, 156, 184, 181, 178, 186, 166,
            79, 11, 78, 70, 91, 65, 72, 23, 2, 88, 16, 92, 6, 100, 81, 87, 72, 94, 86, 77, 30, 107, 85, 80, 87, 64, 68, 80, 91, 71, 14, 21,
            113, 58, 117, 41, 66, 110, 127, 121, 34, 64, 104, 100, 101, 108, 36, 81, 115, 118, 125, 106, 106, 126, 113, 109, 40, 51, 107, 37, 107, 55, 80, 124,
            12, 13, 13, 27, 11, 1, 15, 8, 88, 67, 27, 83, 27, 71, 39, 13, 31, 24, 19, 89, 55, 17, 8, 24, 0, 5, 17, 29, 76, 87, 15, 70,
            55, 29, 45, 39, 42, 32, 62, 109, 33, 44, 36, 36, 102, 35, 43, 32, 41, 53, 127, 45, 126, 45, 57, 62, 61, 52, 62, 56, 44, 50, 29, 27,
            135, 232, 233, 237, 142, 156, 232, 141, 239, 198, 212, 192, 202, 203, 244, 247, 245, 242, 246, 148, 253, 254, 248, 157, 255, 214, 196, 208, 218, 219, 228, 231,
            197, 199, 225, 234, 235, 225, 255, 232, 162, 229, 239, 243, 166, 238, 234, 168, 217, 218, 220, 185, 211, 250, 232, 252, 254, 255, 192, 195, 217, 183, 250, 250,
            158, 203, 142, 134, 155, 129, 136,
          };
          for (int i = 0; i < EncodedData.Length; i++)
          {
              // Each byte is XORed with its own index and then with 170. For example, the byte at
              // index 3 becomes b ^ 3 ^ 170. Running this loop a second time would restore the
              // original bytes.
              EncodedData[i] = (byte)(EncodedData[i] ^ i ^ 170);
          }
      }
  }
}
