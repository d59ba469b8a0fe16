/*
 * Holds text used elsewhere, such as path segment names and error messages, as one byte array and
 * turns each piece into a string on first request. The static constructor restores the bytes in
 * place once. Each getter then checks its slot in decodedCache and, if the slot is empty, reads a
 * fixed byte range as UTF-8 and stores the result, so later calls return the cached string. The
 * getters use indexes 0 to 24, matching the 25-slot cache.
 */
namespace Strings
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    internal class StringDecoder
    {
        /// <summary>
        /// Restored in place by the static constructor before any getter can run; the getters read
        /// slices of it by offset and length.
        /// </summary>
        internal static byte[] encodedBytes;
        /// <summary>
        /// Has one slot per getter, and null means that string has not been decoded yet.
        /// </summary>
        internal static string[] decodedCache;
        /// <summary>
        /// Reads count bytes starting at offset as UTF-8 and stores the string at index, so the
        /// caller's ?? check finds it next time. For example, Decode(3, 13, 7) reads bytes 13 to 19
        /// and fills slot 3.
        /// </summary>
        private static string Decode(int index, int offset, int count)
        {
            string value = System.Text.Encoding.UTF8.GetString(encodedBytes, offset, count);
            decodedCache[index] = value;
            return value;
        }
        /// <summary>
        /// default for int is 0, so this uses slot 0 and its range starts at byte 0. Each range
        /// begins where the previous one ends: 0+8 gives 8, 8+0 stays 8, 8+5 gives 13, and so on up
        /// to 343+13=356.
        /// </summary>
        public static string GetPrefixToStrip() => decodedCache[default] ?? Decode(default, 0, 8);
        public static string GetPrefixReplacement() => decodedCache[1] ?? Decode(1, 8, 0);
        public static string GetSeparatorFormat() => decodedCache[2] ?? Decode(2, 8, 5);
        public static string GetSubfolderName() => decodedCache[3] ?? Decode(3, 13, 7);
        public static string GetMissingFolderMessage() => decodedCache[4] ?? Decode(4, 20, 40);
        public static string GetMissingFileMessage() => decodedCache[5] ?? Decode(5, 60, 35);
        public static string GetProductName() => decodedCache[6] ?? Decode(6, 95, 16);
        public static string GetCacheName() => decodedCache[7] ?? Decode(7, 111, 4);
        public static string GetLogsName() => decodedCache[8] ?? Decode(8, 115, 15);
        public static string GetLogName() => decodedCache[9] ?? Decode(9, 130, 12);
        public static string GetCommonFolderName() => decodedCache[10] ?? Decode(10, 142, 4);
        public static string GetPluginsName() => decodedCache[11] ?? Decode(11, 146, 18);
        public static string GetModulesName() => decodedCache[12] ?? Decode(12, 164, 19);
        public static string GetConfigName() => decodedCache[13] ?? Decode(13, 183, 19);
        public static string GetUpdatesName() => decodedCache[14] ?? Decode(14, 202, 9);
        public static string GetUpdatesSubName() => decodedCache[15] ?? Decode(15, 211, 7);
        public static string GetLibraryName() => decodedCache[16] ?? Decode(16, 218, 7);
        public static string GetLibraryBinName() => decodedCache[17] ?? Decode(17, 225, 13);
        public static string GetTempName() => decodedCache[18] ?? Decode(18, 238, 12);
        public static string GetStateName() => decodedCache[19] ?? Decode(19, 250, 9);
        public static string GetDocsName() => decodedCache[20] ?? Decode(20, 259, 21);
        public static string GetResourcesName() => decodedCache[21] ?? Decode(21, 280, 21);
        public static string GetCacheSubName() => decodedCache[22] ?? Decode(22, 301, 21);
        public static string GetBackupName() => decodedCache[23] ?? Decode(23, 322, 21);
        public static string GetKeyFileName() => decodedCache[24] ?? Decode(24, 343, 13);
        /// <summary>
        /// Runs once per application domain before the class is first used. That matters because
        /// the XOR pass is its own inverse, so a second run would turn the bytes back into their
        /// stored form.
        /// </summary>
        static StringDecoder()
        {
            decodedCache = new System.String[25];
            encodedBytes = new System.Byte[]{
204, 194, 196, 204, 148, 128, 131, 130, 140, 141, 219, 145, 219, 235, 205, 199, 200, 218, 202, 192, 
234, 215, 217, 157, 222, 218, 210, 195, 215, 197, 205, 149, 238, 226, 250, 236, 237, 251, 227, 255, 
251, 163, 227, 238, 243, 235, 224, 165, 244, 244, 236, 185, 252, 250, 188, 251, 253, 230, 254, 245, 
194, 255, 241, 181, 134, 130, 138, 155, 143, 157, 149, 205, 132, 138, 140, 132, 198, 132, 139, 144, 
150, 159, 216, 151, 145, 139, 220, 159, 151, 211, 150, 158, 131, 153, 144, 156, 164, 230, 139, 136, 
138, 239, 129, 168, 182, 162, 172, 173, 150, 149, 139, 169, 181, 188, 171, 154, 171, 172, 168, 178, 
191, 243, 128, 163, 185, 177, 189, 185, 79, 88, 88, 91, 65, 73, 69, 65, 71, 80, 14, 79, 69, 67, 
96, 68, 78, 90, 90, 92, 95, 82, 79, 98, 66, 65, 95, 87, 95, 91, 81, 70, 36, 101, 107, 109, 121, 102, 
98, 105, 109, 116, 95, 113, 116, 104, 98, 108, 118, 126, 107, 55, 112, 124, 120, 110, 102, 118, 96, 98, 
73, 100, 96, 116, 4, 15, 9, 27, 10, 28, 66, 3, 1, 7, 45, 0, 18, 2, 22, 12, 27, 23, 11, 41, 12, 
26, 10, 20, 23, 4, 37, 1, 18, 22, 0, 16, 57, 24, 45, 61, 58, 38, 34, 42, 49, 109, 42, 50, 41, 41, 
7, 48, 41, 47, 55, 52, 126, 15, 51, 46, 38, 32, 22, 48, 32, 56, 38, 60, 222, 206, 219, 224, 
249, 130, 254, 194, 198, 224, 207, 207, 200, 194, 199, 209, 211, 212, 214, 202, 144, 209, 223, 217, 251, 244, 
157, 227, 217, 211, 247, 218, 228, 229, 237, 234, 250, 230, 227, 227, 241, 173, 238, 226, 226, 206, 204, 168, 
200, 244, 252, 218, 241, 241, 242, 248, 241, 231, 249, 254, 248, 228, 186, 251, 137, 143, 161, 186, 195, 189, 
131, 137, 161, 140, 142, 143, 131, 132, 144, 140, 149, 149, 139, 215, 144, 156, 152, 176, 151, 135, 145, 157, 
154, 167, 166, 186, 228, 191, 191, 186, 
	            };
            for (var i = 0; i < encodedBytes.Length; i++)
            {
                // Each byte is XORed with its index and with 170, so the key differs by position.
                // The int result is cast back to byte, so only the low eight bits of i count: at
                // index 300 the index part is 300 & 255 = 44.
                encodedBytes[i] = (byte)(encodedBytes[i] ^ i ^ 170);
            }
        }
    }
}
