/*
 * Serves fifteen fixed strings from one embedded byte table. The static constructor decodes the
 * table in place once, before any accessor can run, and each accessor then turns its own byte
 * slice into a UTF-8 string on first use and caches it by index. Slices are contiguous: each
 * offset is the previous offset plus its length, running from 0 up to 95 + 23 = 118, the table's
 * length.
 */
using System.Runtime.InteropServices;
using System.Text;
namespace Resources
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class LocalizedStrings
    {
        /// <summary>
        /// Holds the decoded bytes once the static constructor has run; accessor offsets and
        /// lengths count bytes, not characters.
        /// </summary>
        internal static byte[] encodedData;
        /// <summary>
        /// One slot per accessor, indexes 0 to 14; a null slot means that string has not been read
        /// yet.
        /// </summary>
        internal static string[] cache;

        /// <summary>
        /// Decodes length bytes starting at offset and stores the result in slot index, so each
        /// accessor must pass its own slot.
        /// </summary>
        private static string ReadString(int index, int offset, int length)
        {
            string value = Encoding.UTF8.GetString(LocalizedStrings.encodedData, offset, length);
            LocalizedStrings.cache[index] = value;
            return value;
        }

        /// <summary>
        /// Every accessor follows this pattern: return the cached value if present, otherwise read
        /// its fixed slice once.
        /// </summary>
        public static string PageName()
        {
            return LocalizedStrings.cache[0] ?? LocalizedStrings.ReadString(0, 0, 4);
        }

        public static string UpdateChangesTitle()
        {
            return LocalizedStrings.cache[1] ?? LocalizedStrings.ReadString(1, 4, 9);
        }

        public static string WorkplaneName()
        {
            return LocalizedStrings.cache[2] ?? LocalizedStrings.ReadString(2, 13, 4);
        }

        public static string DeleteChangesTitle()
        {
            return LocalizedStrings.cache[3] ?? LocalizedStrings.ReadString(3, 17, 21);
        }

        public static string SheetProfileName()
        {
            return LocalizedStrings.cache[4] ?? LocalizedStrings.ReadString(4, 38, 11);
        }

        public static string OffsetVariableName()
        {
            return LocalizedStrings.cache[5] ?? LocalizedStrings.ReadString(5, 49, 3);
        }

        public static string OffsetProfileName()
        {
            return LocalizedStrings.cache[6] ?? LocalizedStrings.ReadString(6, 52, 9);
        }

        public static string InnerProfileName()
        {
            return LocalizedStrings.cache[7] ?? LocalizedStrings.ReadString(7, 61, 16);
        }

        public static string MinXVariableName()
        {
            return LocalizedStrings.cache[8] ?? LocalizedStrings.ReadString(8, 77, 4);
        }

        public static string MinYVariableName()
        {
            return LocalizedStrings.cache[9] ?? LocalizedStrings.ReadString(9, 81, 4);
        }

        public static string MaxXVariableName()
        {
            return LocalizedStrings.cache[10] ?? LocalizedStrings.ReadString(10, 85, 4);
        }

        public static string MaxYVariableName()
        {
            return LocalizedStrings.cache[11] ?? LocalizedStrings.ReadString(11, 89, 4);
        }

        public static string WidthVariableName()
        {
            return LocalizedStrings.cache[12] ?? LocalizedStrings.ReadString(12, 93, 1);
        }

        public static string HeightVariableName()
        {
            return LocalizedStrings.cache[13] ?? LocalizedStrings.ReadString(13, 94, 1);
        }

        public static string FlagVariableName()
        {
            return LocalizedStrings.cache[14] ?? LocalizedStrings.ReadString(14, 95, 23);
        }

        static LocalizedStrings()
        {
            // The cache is sized to the fifteen accessors before the table is filled.
            LocalizedStrings.cache = new string[15];
            LocalizedStrings.encodedData = new byte[]
            {
                197, 201, 205, 199, 232, 198, 192, 200, 130, 208,
                193, 215, 195, 232, 198, 192, 212, 250, 212, 205,
                219, 159, 236, 207, 221, 213, 217, 221, 211, 151,
                216, 118, 60, 248, 235, 225, 235, 225, 191, 201,
                210, 209, 223, 210, 242, 230, 230, 218, 245, 200,
                235, 233, 173, 219, 204, 207, 205, 192, 228, 240,
                244, 164, 208, 184, 186, 153, 135, 143, 135, 131,
                179, 184, 143, 145, 137, 146, 149, 170, 141, 139,
                162, 182, 145, 151, 167, 178, 157, 133, 170, 190,
                145, 137, 175, 149, 156, 180, 191, 191, 167, 139,
                171, 189, 169, 174, 170, 173, 165, 131, 180, 162,
                173, 177, 191, 147, 183, 188, 182, 186
            };
            // Each byte is XORed with its own position and with 170; positions stay below 118, so
            // the result fits a byte, and accessors only ever see the decoded bytes.
            for (int index = 0; index < LocalizedStrings.encodedData.Length; ++index)
                LocalizedStrings.encodedData[index] = (byte)(LocalizedStrings.encodedData[index] ^ index ^ 170);
        }
    }
}
