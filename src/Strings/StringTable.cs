using System.Runtime.InteropServices;
using System.Text;

namespace Strings
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable
    {
        internal static byte[] EncodedData;

        internal static string[] CachedStrings;

        /// <summary>
        /// Offset and length are byte positions in the decoded buffer. A range that splits a
        /// multi-byte UTF-8 sequence would decode to replacement characters.
        /// </summary>
        private static string ReadString(int index, int offset, int length)
        {
            string result;
            // Caching makes a null slot mean "not yet read", so each string is decoded at most
            // once per slot.
            CachedStrings[index] = result = Encoding.UTF8.GetString(EncodedData, offset, length);
            return result;
        }

        public static string GetGuid()
        {
            return CachedStrings[0] ?? ReadString(0, 0, 36);
        }

        public static string GetPluginName()
        {
            return CachedStrings[1] ?? ReadString(1, 36, 16);
        }

        public static string GetFilePrefix()
        {
            return CachedStrings[2] ?? ReadString(2, 52, 8);
        }

        public static string GetEmptyText()
        {
            // Zero length reads nothing, so it can share offset 60 with the next entry.
            return CachedStrings[3] ?? ReadString(3, 60, 0);
        }

        public static string GetPathFormat()
        {
            return CachedStrings[4] ?? ReadString(4, 60, 5);
        }

        public static string GetFolderName()
        {
            return CachedStrings[5] ?? ReadString(5, 65, 3);
        }

        public static string GetSearchPattern()
        {
            // 68 + 28 = 96, the full length of EncodedData.
            return CachedStrings[6] ?? ReadString(6, 68, 28);
        }

        static StringTable()
        {
            CachedStrings = new string[7];
            EncodedData = new byte[]
            {
                236, 157, 234, 158, 152, 159, 157, 148, 143, 146, 226, 146, 151, 138, 144, 230, 143, 253, 149,
                248, 141, 136, 142, 144, 130, 132, 134, 129, 245, 243, 128, 241, 185, 201, 176, 176, 199, 193,
                161, 206, 195, 199, 160, 204, 227, 243, 229, 233, 246, 203, 202, 214, 248, 246, 240, 248, 168,
                188, 191, 190, 184, 185, 239, 165, 151, 169, 129, 135, 167, 161, 175, 172, 166, 205, 173, 132,
                146, 134, 136, 181, 136, 148, 214, 169, 146, 138, 155, 148, 156, 128, 222, 219, 216, 147, 152,
                153
            };
            int i;
            for (i = 0; i < EncodedData.Length; i++)
            {
                // XOR with the index and 170 undoes itself. A second pass would restore the stored
                // bytes, so this runs only once, before any getter reads.
                EncodedData[i] = (byte)(EncodedData[i] ^ i ^ 170);
            }
        }
    }
}
