/*
 * Keeps eight strings in one XOR-masked byte table, which the static constructor unmasks in place.
 * Each string is handed out on demand by reading a fixed slice of the table as UTF-8 and caching
 * the result. Each getter owns one cache slot and one slice, and the slices lie back to back from
 * offset 0 up to 272. That end offset is exactly the table's 17 rows of 16 bytes.
 */
using System.Text;

namespace Resources
{
    internal class EncodedStrings
    {
        /// <summary>
        /// Once the static constructor finishes, this holds the unmasked bytes, not the literal
        /// values listed below.
        /// </summary>
        internal static byte[] EncodedBytes;
        internal static string[] StringCache;

        static EncodedStrings()
        {
            // There is one slot per getter, and a null slot means that string has not been decoded
            // yet.
            StringCache = new string[8];
            EncodedBytes = new byte[]
            {
                128, 219, 196, 220, 201, 198, 194, 131, 206, 204, 199, 209, 202, 210, 195, 204,
                212, 150, 195, 154, 157, 156, 159, 158, 145, 144, 147, 204, 152, 219, 219, 210,
                174, 240, 229, 232, 237, 231, 229, 227, 231, 237, 225, 236, 227, 250, 164, 168,
                186, 191, 227, 245, 241, 241, 251, 249, 243, 231, 245, 236, 182, 204, 176, 238,
                158, 131, 154, 140, 143, 139, 165, 169, 159, 190, 192, 197, 157, 146, 148, 149,
                159, 137, 155, 152, 141, 154, 198, 217, 137, 159, 149, 135, 147, 155, 137, 136,
                234, 239, 179, 165, 161, 168, 171, 168, 176, 190, 224, 236, 230, 227, 191, 168,
                191, 168, 171, 184, 185, 186, 161, 253, 246, 168, 181, 169, 181, 178, 164, 161,
                67, 68, 70, 19, 72, 64, 94, 64, 67, 87, 29, 85, 73, 84, 80, 87,
                83, 85, 95, 68, 26, 68, 81, 92, 81, 91, 89, 95, 83, 89, 85, 88,
                111, 118, 40, 36, 46, 43, 119, 97, 109, 109, 103, 101, 103, 115, 97, 120,
                58, 64, 60, 98, 106, 119, 110, 120, 115, 119, 89, 85, 107, 74, 52, 49,
                17, 30, 24, 25, 11, 29, 15, 12, 17, 6, 90, 69, 29, 11, 1, 19,
                31, 23, 5, 4, 94, 82, 92, 89, 9, 30, 21, 2, 5, 22, 19, 16,
                55, 107, 108, 50, 43, 55, 47, 40, 50, 55, 41, 46, 40, 125, 34, 42,
                40, 54, 57, 45, 99, 43, 51, 46, 38, 33, 57, 63, 49, 42, 50, 60,
                198, 206, 209, 208, 215, 214, 225, 224, 198, 199, 236, 206, 193, 192, 193, 215
            };
            for (int i = 0; i < EncodedBytes.Length; i++)
            {
                // Each byte is XORed with its index and then 170; from index 256 on, the byte cast
                // keeps only the low eight bits of the result.
                EncodedBytes[i] = (byte)(EncodedBytes[i] ^ i ^ 170);
            }
        }

        private static string Decode(int index, int offset, int length)
        {
            // Offset and length count bytes, not characters, so a slice must cover whole UTF-8
            // sequences.
            string value = Encoding.UTF8.GetString(EncodedBytes, offset, length);
            StringCache[index] = value;
            return value;
        }

        public static string GetString0()
        {
            // Once the slot is filled, the ?? returns the cached string without reading the table
            // again.
            return StringCache[0] ?? Decode(0, 0, 1);
        }

        public static string GetString1()
        {
            return StringCache[1] ?? Decode(1, 1, 10);
        }

        public static string GetString2()
        {
            // Slot 2 takes bytes 11 through 31, starting where GetString1's bytes 1 to 10 end.
            return StringCache[2] ?? Decode(2, 11, 21);
        }

        public static string GetString3()
        {
            return StringCache[3] ?? Decode(3, 32, 116);
        }

        public static string GetString4()
        {
            return StringCache[4] ?? Decode(4, 148, 106);
        }

        public static string GetString5()
        {
            return StringCache[5] ?? Decode(5, 254, 4);
        }

        public static string GetString6()
        {
            return StringCache[6] ?? Decode(6, 258, 8);
        }

        public static string GetString7()
        {
            // This last slice, 266 plus 6, ends at 272, the table's length.
            return StringCache[7] ?? Decode(7, 266, 6);
        }
    }
}
