/*
 * Keeps seven strings as one byte array that is transformed in place when the type is first used,
 * then hands each string out through its own accessor. The static constructor allocates a
 * seven-slot cache and reverses the byte transform before any accessor can run. Each GetKeyN
 * method reads a fixed byte range of the restored array as UTF-8 on its first call. It stores that
 * string in its cache slot, so later calls skip decoding.
 */
namespace App.Lookup {
    using System.Runtime.InteropServices;
    using System.Text;
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    internal class ResourceKeys {
        /// <summary>
        /// Holds the byte form for all seven strings back to back, 140 bytes in total. It is
        /// altered in place by the static constructor, so after initialisation it holds the
        /// restored bytes and not the literal values.
        /// </summary>
        internal static byte[] encryptedData;
        
        /// <summary>
        /// One slot per accessor, indexed 0 to 6. A null slot means that string has not been
        /// decoded yet.
        /// </summary>
        internal static string[] cache;
        
        /// <summary>
        /// Turns count bytes starting at offset into a string and caches it under index. The offset
        /// and count are byte positions, not character counts, so a multi-byte UTF-8 character
        /// takes more than one byte of the range.
        /// </summary>
        private static string Decode(int index, int offset, int count) {
            string value = Encoding.UTF8.GetString(encryptedData, offset, count);
            cache[index] = value;
            return value;
        }
        
        public static string GetKey0() {
            // The null-coalescing operator calls Decode only while the slot is still empty. From
            // then on the cached string is returned without reading the byte array.
            return (cache[0]) 
                        ?? Decode(0, 0, 28);
        }
        
        public static string GetKey1() {
            // The byte ranges follow one another with no gaps. GetKey0 covers bytes 0 to 27, and
            // this one starts at 28 (0 + 28) and covers 22 bytes, up to 49.
            return (cache[1]) 
                        ?? Decode(1, 28, 22);
        }
        
        public static string GetKey2() {
            return (cache[2]) 
                        ?? Decode(2, 50, 22);
        }
        
        public static string GetKey3() {
            return (cache[3]) 
                        ?? Decode(3, 72, 20);
        }
        
        public static string GetKey4() {
            return (cache[4]) 
                        ?? Decode(4, 92, 14);
        }
        
        public static string GetKey5() {
            return (cache[5]) 
                        ?? Decode(5, 106, 17);
        }
        
        public static string GetKey6() {
            // The last range starts at 123 and covers 17 bytes, ending at index 139, which is the
            // final element of the 140-byte array.
            return (cache[6]) 
                        ?? Decode(6, 123, 17);
        }
        
        /// <summary>
        /// The runtime runs this before any static member is first accessed, so the arrays are
        /// ready before any GetKeyN call.
        /// </summary>
        static ResourceKeys() {
            // The size 7 matches the highest index used by an accessor, which is 6, plus one.
            cache = new string[7];
            encryptedData = new byte[] {
                    227,
                    229,
                    235,
                    232,
                    234,
                    129,
                    225,
                    200,
                    214,
                    194,
                    204,
                    241,
                    212,
                    200,
                    138,
                    228,
                    201,
                    200,
                    221,
                    205,
                    205,
                    145,
                    245,
                    208,
                    211,
                    212,
                    213,
                    194,
                    247,
                    211,
                    208,
                    246,
                    255,
                    248,
                    252,
                    230,
                    227,
                    223,
                    254,
                    226,
                    228,
                    234,
                    236,
                    228,
                    217,
                    182,
                    178,
                    253,
                    171,
                    173,
                    217,
                    253,
                    250,
                    220,
                    233,
                    238,
                    230,
                    252,
                    253,
                    193,
                    228,
                    248,
                    242,
                    252,
                    134,
                    142,
                    183,
                    218,
                    220,
                    151,
                    223,
                    223,
                    160,
                    140,
                    140,
                    149,
                    149,
                    164,
                    139,
                    139,
                    148,
                    158,
                    155,
                    141,
                    151,
                    144,
                    146,
                    142,
                    187,
                    144,
                    159,
                    159,
                    191,
                    132,
                    178,
                    148,
                    188,
                    164,
                    186,
                    160,
                    186,
                    170,
                    133,
                    174,
                    173,
                    173,
                    137,
                    178,
                    136,
                    168,
                    176,
                    131,
                    187,
                    173,
                    183,
                    171,
                    183,
                    171,
                    185,
                    148,
                    177,
                    188,
                    190,
                    131,
                    179,
                    177,
                    166,
                    176,
                    89,
                    67,
                    106,
                    92,
                    90,
                    91,
                    67,
                    67,
                    107,
                    64,
                    79,
                    79};
            int num = 0;
            while ((num < encryptedData.Length)) {
                // Each byte is XORed with its own position and then with 170. Because the mask
                // depends on the index, the loop must visit every position exactly once. Running
                // it a second time would restore the original bytes.
                encryptedData[num] = ((byte)((encryptedData[num] ^ num) 
                            ^ 170));
                num = (num + 1);
            }
        }
    }
}
