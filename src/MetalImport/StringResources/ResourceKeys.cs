/*
 * Keeps the plug-in's text in one byte table and hands it out through numbered lookups, plus a set
 * of named accessors. The static constructor unmasks the table in place once. After that, each
 * LookupStringNN reads its cache slot and, while the slot is still null, calls Decode with its own
 * slot number, a byte offset and a byte length. Decode turns that slice into a UTF-8 string and
 * stores it in the slot, so the order is fixed: unmask, decode on first use, then serve from the
 * cache. The named accessors at the end use neither the table nor the cache; each returns its own
 * method name, and ProfileData passes some of them on as fragment variable names.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace MetalImport.StringResources
{
    /// <summary>
    /// Holds the plugin's string table. Each LookupStringNN returns the text of one slice of
    /// EncodedBytes, decoded on its first call and cached for later calls.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class ResourceKeys
    {
        /// <summary>
        /// There is one slot per LookupString00 to LookupString90, so the length must stay 91. A
        /// null slot means not decoded yet. A new lookup method needs a larger array and its own
        /// new index.
        /// </summary>
        internal static string[] CachedStrings = new string[91];

        /// <summary>
        /// Stored masked and unmasked in place by the static constructor. Slices lie end to end:
        /// each offset is the previous offset plus its length (0+48=48, 48+18=66, 66+26=92). The
        /// last slice ends at 1102+10=1112, which must not exceed the array length. Inserting or
        /// removing a byte shifts every later offset and also the mask of every later byte.
        /// </summary>
        internal static byte[] EncodedBytes = new byte[]
        {
            227, 229, 235, 232, 234, 129, 225, 200, 214, 194,
            204, 241, 212, 200, 138, 245, 214, 206, 223, 208,
            208, 204, 146, 244, 223, 195, 223, 195, 194, 153,
            224, 216, 236, 205, 225, 229, 235, 252, 162, 203,
            235, 239, 229, 205, 239, 233, 239, 246, 219, 223,
            217, 201, 202, 214, 202, 216, 205, 209, 213, 208,
            219, 200, 210, 220, 166, 174, 174, 166, 162, 171,
            169, 191, 189, 183, 173, 190, 160, 171, 165, 160,
            185, 179, 189, 183, 179, 190, 168, 184, 160, 186,
            177, 189, 176, 184, 184, 177, 143, 153, 151, 157,
            131, 144, 159, 153, 131, 129, 141, 132, 146, 134,
            136, 137, 133, 143, 157, 148, 142, 147, 157, 137,
            151, 154, 158, 146, 151, 147, 250, 152, 79, 95,
            73, 69, 126, 93, 67, 3, 114, 79, 85, 70,
            79, 73, 87, 11, 115, 86, 72, 86, 76, 75,
            18, 105, 95, 85, 118, 88, 90, 82, 71, 27,
            88, 110, 123, 102, 123, 125, 111, 104, 113, 66,
            109, 99, 111, 96, 113, 106, 111, 104, 72, 107,
            113, 121, 117, 113, 119, 81, 105, 80, 116, 117,
            102, 112, 28, 2, 9, 29, 7, 0, 2, 40,
            16, 17, 15, 19, 43, 2, 23, 22, 27, 28,
            29, 56, 11, 11, 19, 46, 23, 31, 21, 18,
            2, 18, 16, 37, 56, 36, 46, 32, 34, 42,
            14, 52, 3, 33, 34, 51, 35, 49, 45, 36,
            46, 50, 55, 55, 23, 49, 58, 50, 31, 54,
            35, 34, 55, 48, 49, 16, 216, 217, 199, 219,
            224, 192, 216, 235, 205, 214, 206, 197, 235, 194,
            215, 214, 219, 220, 221, 226, 238, 146, 248, 252,
            230, 242, 237, 237, 243, 222, 211, 208, 228, 238,
            168, 217, 252, 224, 234, 228, 238, 230, 220, 227,
            227, 230, 233, 246, 202, 233, 247, 255, 247, 243,
            249, 238, 192, 246, 224, 254, 229, 254, 224, 250,
            152, 146, 137, 139, 140, 157, 137, 155, 139, 130,
            148, 136, 137, 137, 173, 136, 138, 148, 138, 141,
            172, 154, 143, 146, 158, 134, 132, 152, 153, 153,
            167, 129, 184, 170, 188, 172, 169, 182, 128, 134,
            145, 156, 137, 172, 182, 168, 182, 177, 133, 158,
            160, 173, 187, 173, 178, 188, 190, 129, 191, 165,
            183, 163, 189, 186, 68, 126, 70, 77, 75, 93,
            79, 88, 86, 119, 89, 81, 67, 20, 96, 8,
            106, 93, 89, 93, 97, 94, 88, 92, 66, 71,
            89, 71, 83, 68, 107, 115, 120, 106, 111, 100,
            107, 97, 120, 41, 86, 122, 112, 83, 34, 80,
            119, 119, 62, 82, 117, 105, 113, 109, 104, 66,
            94, 88, 67, 66, 98, 112, 70, 119, 56, 3,
            58, 27, 95, 29, 94, 31, 48, 17, 15, 21,
            52, 20, 54, 17, 40, 61, 20, 186, 218, 28,
            20, 24, 28, 30, 17, 5, 19, 5, 29, 20,
            38, 101, 47, 59, 44, 9, 32, 142, 230, 32,
            40, 36, 40, 42, 37, 49, 63, 41, 49, 56,
            50, 127, 57, 52, 60, 53, 147, 237, 49, 50,
            58, 102, 238, 134, 248, 219, 193, 201, 197, 193,
            253, 243, 210, 206, 192, 206, 200, 129, 237, 222,
            202, 210, 205, 203, 211, 219, 212, 151, 244, 212,
            197, 212, 198, 241, 226, 224, 196, 232, 194, 238,
            190, 221, 227, 247, 244, 228, 244, 233, 242, 241,
            251, 249, 244, 234, 245, 200, 245, 243, 249, 246,
            252, 195, 249, 227, 203, 216, 159, 152, 156, 140,
            156, 170, 136, 138, 135, 167, 137, 146, 146, 134,
            138, 134, 159, 156, 148, 181, 181, 172, 163, 188,
            176, 160, 190, 164, 186, 187, 197, 219, 250, 251,
            251, 254, 238, 231, 159, 255, 241, 246, 138, 147,
            239, 246, 234, 245, 234, 232, 239, 232, 240, 239,
            236, 233, 230, 144, 135, 228, 230, 226, 152, 245,
            5, 11, 26, 7, 30, 29, 26, 24, 96, 86,
            67, 73, 67, 98, 106, 5, 123, 108, 21, 15,
            14, 9, 12, 123, 87, 93, 67, 69, 83, 69,
            83, 89, 107, 120, 57, 39, 62, 63, 56, 57,
            34, 43, 83, 51, 49, 50, 78, 87, 51, 41,
            54, 41, 44, 41, 41, 61, 58, 80, 101, 75,
            120, 36, 36, 60, 40, 30, 11, 1, 11, 79,
            4, 8, 14, 15, 83, 79, 85, 85, 84, 83,
            90, 83, 61, 55, 83, 62, 43, 93, 68, 67,
            70, 65, 95, 87, 51, 25, 43, 56, 15, 37,
            47, 60, 63, 46, 42, 38, 41, 35, 35, 1,
            45, 38, 50, 47, 61, 18, 55, 58, 58, 56,
            32, 98, 126, 97, 102, 99, 97, 100, 132, 159,
            155, 153, 159, 158, 130, 153, 151, 148, 145, 242,
            148, 148, 145, 239, 232, 232, 138, 142, 139, 245,
            238, 238, 129, 134, 133, 251, 228, 242, 208, 208,
            230, 248, 252, 232, 230, 227, 172, 165, 212, 177,
            193, 168, 195, 227, 225, 233, 233, 239, 249, 241,
            242, 191, 180, 203, 166, 210, 185, 212, 255, 244,
            252, 240, 167, 142, 155, 154, 135, 129, 139, 172,
            142, 150, 141, 136, 136, 142, 145, 136, 178, 158,
            148, 149, 155, 140, 220, 181, 157, 159, 138, 192,
            216, 199, 196, 193, 255, 235, 224, 154, 253, 250,
            249, 135, 144, 234, 241, 239, 242, 244, 244, 244,
            250, 243, 128, 236, 157, 173, 146, 180, 227, 235,
            253, 224, 230, 254, 229, 251, 30, 30, 31, 24,
            14, 7, 116, 27, 97, 81, 110, 72, 107, 72,
            112, 76, 11, 12, 21, 8, 12, 18, 14, 20,
            127, 97, 124, 101, 115, 121, 117, 113, 69, 43,
            58, 77, 46, 39, 38, 35, 118, 110, 102, 40,
            122, 45, 42, 81, 87, 93, 54, 109, 115, 121,
            72, 80, 84, 51, 118, 120, 122, 114, 52, 124,
            7, 27, 7, 27, 26, 79, 31, 25, 3, 17,
            20, 4, 2, 15, 16, 17, 10, 65, 87, 86,
            9, 8, 11, 83, 6, 22, 30, 16, 18, 24,
            90, 17, 47, 100, 16, 4, 2, 28, 47, 37,
            39, 46, 33, 30, 3, 63, 52, 42, 40, 47,
            12, 54, 23, 50, 44, 50, 32, 39, 99, 21,
            120, 47, 39, 49, 254, 230, 238, 137, 200, 198,
            192, 200, 130, 211, 193, 211, 213, 206, 202, 194,
            154, 222, 202, 203, 209, 205, 232, 240, 244, 147,
            214, 216, 218, 210, 148, 198, 239, 249, 225, 232,
            226, 230, 246, 236, 246, 234, 239, 239, 166, 232,
            239, 164, 206, 214, 222, 185, 248, 246, 240, 248,
            178, 224, 245, 227, 255, 246, 248, 252, 144, 138,
            156, 128, 129, 129, 204, 139, 131, 138, 140, 132,
            130, 198, 135, 132, 148, 159, 145, 157, 159, 139,
            153, 142
        };

        /// <summary>
        /// Runs once, before any lookup reads the table, so Decode only ever sees unmasked bytes.
        /// </summary>
        static ResourceKeys()
        {
            // The mask is a pure function of the index. For example, index 1 gets 1^170=171 and
            // index 5 gets 5^170=175. Applying the loop a second time would toggle every byte back
            // to its stored form, so it must run only from this constructor.
            for (int i = 0; i < EncodedBytes.Length; i++)
            {
                // The mask depends on absolute position, and the cast keeps only the low 8 bits.
                // Index 256 gives 256^170=426, which truncates to 170, the same mask as index 0.
                // XOR undoes itself, so the same mask applied to plain text gives the stored form.
                EncodedBytes[i] = (byte)(EncodedBytes[i] ^ i ^ 170);
            }
        }

        /// <summary>
        /// Decodes length bytes from offset as UTF-8 and stores the result in slot index. Lengths
        /// count bytes, not characters, so a slice with multi-byte characters yields a shorter
        /// string. The table is fixed after the static constructor, so concurrent first calls each
        /// store an equal string.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            // An offset plus length that passes the end of EncodedBytes makes GetString throw
            // ArgumentOutOfRangeException before anything is cached. Bytes that are not valid
            // UTF-8 do not throw: Encoding.UTF8 turns them into replacement characters.
            string text = Encoding.UTF8.GetString(EncodedBytes, offset, length);
            // A slot index of 91 or more throws IndexOutOfRangeException here, after decoding.
            // Nothing is then cached, so that lookup throws again on every call.
            CachedStrings[index] = text;
            return text;
        }

        /// <summary>
        /// Slice 0 covers bytes 0 to 47. The ?? operator calls Decode only while the slot is null,
        /// so later calls return the very string instance the first call stored.
        /// </summary>
        public static string LookupString00()
        {
            // Every lookup follows this pattern: return the cached slot, or decode and fill it.
            // The first argument must equal the method's own slot number. Otherwise this text
            // would be cached under another lookup's slot and returned from there.
            return ResourceKeys.CachedStrings[0] ?? ResourceKeys.Decode(0, 0, 48);
        }

        /// <summary>
        /// Bytes 48 to 65. Offset 48 is where slot 0 ends (0+48), and 48+18=66 is where slot 2
        /// begins.
        /// </summary>
        public static string LookupString01()
        {
            return ResourceKeys.CachedStrings[1] ?? ResourceKeys.Decode(1, 48, 18);
        }

        public static string LookupString02()
        {
            // This slice runs from 66 to 91, and LookupString03 starts right after it at 92.
            return ResourceKeys.CachedStrings[2] ?? ResourceKeys.Decode(2, 66, 26);
        }

        /// <summary>
        /// Bytes 92 to 105, and 92+14=106 is the offset of slot 4.
        /// </summary>
        public static string LookupString03()
        {
            return ResourceKeys.CachedStrings[3] ?? ResourceKeys.Decode(3, 92, 14);
        }

        /// <summary>
        /// Bytes 106 to 120, and 106+15=121 is where slot 5 starts.
        /// </summary>
        public static string LookupString04()
        {
            return ResourceKeys.CachedStrings[4] ?? ResourceKeys.Decode(4, 106, 15);
        }

        /// <summary>
        /// A 48-byte slice, bytes 121 to 168, ending just before slot 6 at 169.
        /// </summary>
        public static string LookupString05()
        {
            return ResourceKeys.CachedStrings[5] ?? ResourceKeys.Decode(5, 121, 48);
        }

        /// <summary>
        /// 169+42=211, the offset of slot 7.
        /// </summary>
        public static string LookupString06()
        {
            return ResourceKeys.CachedStrings[6] ?? ResourceKeys.Decode(6, 169, 42);
        }

        /// <summary>
        /// Bytes 211 to 254, and 211+44=255 is where slot 8 begins.
        /// </summary>
        public static string LookupString07()
        {
            return ResourceKeys.CachedStrings[7] ?? ResourceKeys.Decode(7, 211, 44);
        }

        /// <summary>
        /// 255+20=275, the start of slot 9.
        /// </summary>
        public static string LookupString08()
        {
            return ResourceKeys.CachedStrings[8] ?? ResourceKeys.Decode(8, 255, 20);
        }

        /// <summary>
        /// 275+24=299, the start of slot 10.
        /// </summary>
        public static string LookupString09()
        {
            return ResourceKeys.CachedStrings[9] ?? ResourceKeys.Decode(9, 275, 24);
        }

        /// <summary>
        /// 299+23=322, where slot 11 starts.
        /// </summary>
        public static string LookupString10()
        {
            return ResourceKeys.CachedStrings[10] ?? ResourceKeys.Decode(10, 299, 23);
        }

        /// <summary>
        /// A 36-byte slice, 322 to 357, so slot 12 opens at 358.
        /// </summary>
        public static string LookupString11()
        {
            return ResourceKeys.CachedStrings[11] ?? ResourceKeys.Decode(11, 322, 36);
        }

        /// <summary>
        /// 358+11=369, the offset of slot 13.
        /// </summary>
        public static string LookupString12()
        {
            return ResourceKeys.CachedStrings[12] ?? ResourceKeys.Decode(12, 358, 11);
        }

        /// <summary>
        /// 369+16=385, the offset that slots 14 and 15 share.
        /// </summary>
        public static string LookupString13()
        {
            return ResourceKeys.CachedStrings[13] ?? ResourceKeys.Decode(13, 369, 16);
        }

        /// <summary>
        /// Decode still runs once for this slot. GetString with a count of 0 is accepted as long as
        /// the offset, 385, is not past the end of the array.
        /// </summary>
        public static string LookupString14()
        {
            // Length 0 yields an empty string. Being non-null, it is cached, and later calls skip
            // Decode. LookupString15 starts at the same offset, 385.
            return ResourceKeys.CachedStrings[14] ?? ResourceKeys.Decode(14, 385, 0);
        }

        /// <summary>
        /// Bytes 385 to 396, and 385+12=397 is where slot 16 begins.
        /// </summary>
        public static string LookupString15()
        {
            return ResourceKeys.CachedStrings[15] ?? ResourceKeys.Decode(15, 385, 12);
        }

        /// <summary>
        /// 397+26=423, the start of slot 17.
        /// </summary>
        public static string LookupString16()
        {
            return ResourceKeys.CachedStrings[16] ?? ResourceKeys.Decode(16, 397, 26);
        }

        /// <summary>
        /// 423+5=428, the start of slot 18.
        /// </summary>
        public static string LookupString17()
        {
            return ResourceKeys.CachedStrings[17] ?? ResourceKeys.Decode(17, 423, 5);
        }

        /// <summary>
        /// A four-byte slice, 428 to 431, followed by slot 19 at 432.
        /// </summary>
        public static string LookupString18()
        {
            return ResourceKeys.CachedStrings[18] ?? ResourceKeys.Decode(18, 428, 4);
        }

        /// <summary>
        /// 432+11=443, the offset of slot 20.
        /// </summary>
        public static string LookupString19()
        {
            return ResourceKeys.CachedStrings[19] ?? ResourceKeys.Decode(19, 432, 11);
        }

        /// <summary>
        /// 443+4=447, where the run of two-byte slices begins.
        /// </summary>
        public static string LookupString20()
        {
            return ResourceKeys.CachedStrings[20] ?? ResourceKeys.Decode(20, 443, 4);
        }

        /// <summary>
        /// Two bytes may decode to one character or to two, so the length of the returned string
        /// depends on the bytes, not only on the slice length.
        /// </summary>
        public static string LookupString21()
        {
            // Slots 21 to 25 take 2 bytes each, covering 447 to 456. Slot 26 then takes 4 bytes,
            // from 457 to 460.
            return ResourceKeys.CachedStrings[21] ?? ResourceKeys.Decode(21, 447, 2);
        }

        /// <summary>
        /// Bytes 449 and 450, directly after slot 21 (447+2).
        /// </summary>
        public static string LookupString22()
        {
            return ResourceKeys.CachedStrings[22] ?? ResourceKeys.Decode(22, 449, 2);
        }

        /// <summary>
        /// Bytes 451 and 452.
        /// </summary>
        public static string LookupString23()
        {
            return ResourceKeys.CachedStrings[23] ?? ResourceKeys.Decode(23, 451, 2);
        }

        /// <summary>
        /// Bytes 453 and 454.
        /// </summary>
        public static string LookupString24()
        {
            return ResourceKeys.CachedStrings[24] ?? ResourceKeys.Decode(24, 453, 2);
        }

        /// <summary>
        /// Bytes 455 and 456. Then 455+2=457 is where the four bytes of slot 26 start.
        /// </summary>
        public static string LookupString25()
        {
            return ResourceKeys.CachedStrings[25] ?? ResourceKeys.Decode(25, 455, 2);
        }

        /// <summary>
        /// 457+4=461, where slot 27 begins.
        /// </summary>
        public static string LookupString26()
        {
            return ResourceKeys.CachedStrings[26] ?? ResourceKeys.Decode(26, 457, 4);
        }

        /// <summary>
        /// Bytes 461 and 462.
        /// </summary>
        public static string LookupString27()
        {
            return ResourceKeys.CachedStrings[27] ?? ResourceKeys.Decode(27, 461, 2);
        }

        /// <summary>
        /// 463+2=465, the start of the 20-byte slice of slot 29.
        /// </summary>
        public static string LookupString28()
        {
            return ResourceKeys.CachedStrings[28] ?? ResourceKeys.Decode(28, 463, 2);
        }

        /// <summary>
        /// 465+20=485, the offset of slot 30.
        /// </summary>
        public static string LookupString29()
        {
            return ResourceKeys.CachedStrings[29] ?? ResourceKeys.Decode(29, 465, 20);
        }

        /// <summary>
        /// 485+26=511, the offset of slot 31.
        /// </summary>
        public static string LookupString30()
        {
            return ResourceKeys.CachedStrings[30] ?? ResourceKeys.Decode(30, 485, 26);
        }

        /// <summary>
        /// 511+16=527, where slot 32 starts.
        /// </summary>
        public static string LookupString31()
        {
            return ResourceKeys.CachedStrings[31] ?? ResourceKeys.Decode(31, 511, 16);
        }

        /// <summary>
        /// 527+10=537, where slot 33 starts.
        /// </summary>
        public static string LookupString32()
        {
            return ResourceKeys.CachedStrings[32] ?? ResourceKeys.Decode(32, 527, 10);
        }

        /// <summary>
        /// 537+6=543, the first of the three single-byte slices.
        /// </summary>
        public static string LookupString33()
        {
            return ResourceKeys.CachedStrings[33] ?? ResourceKeys.Decode(33, 537, 6);
        }

        /// <summary>
        /// A lone byte of 128 or more is not a complete UTF-8 sequence, so it decodes to the
        /// replacement character rather than failing.
        /// </summary>
        public static string LookupString34()
        {
            // Slots 34 to 36 are single bytes at 543, 544 and 545. Under UTF-8 each can yield at
            // most one character.
            return ResourceKeys.CachedStrings[34] ?? ResourceKeys.Decode(34, 543, 1);
        }

        /// <summary>
        /// Byte 544 alone.
        /// </summary>
        public static string LookupString35()
        {
            return ResourceKeys.CachedStrings[35] ?? ResourceKeys.Decode(35, 544, 1);
        }

        /// <summary>
        /// Byte 545 alone. Then 545+1=546 is where slot 37 starts.
        /// </summary>
        public static string LookupString36()
        {
            return ResourceKeys.CachedStrings[36] ?? ResourceKeys.Decode(36, 545, 1);
        }

        /// <summary>
        /// 546+2=548, the offset of slot 38.
        /// </summary>
        public static string LookupString37()
        {
            return ResourceKeys.CachedStrings[37] ?? ResourceKeys.Decode(37, 546, 2);
        }

        /// <summary>
        /// A three-byte slice, 548 to 550, so slot 39 starts at 551.
        /// </summary>
        public static string LookupString38()
        {
            return ResourceKeys.CachedStrings[38] ?? ResourceKeys.Decode(38, 548, 3);
        }

        /// <summary>
        /// 551+7=558, where slot 40 begins.
        /// </summary>
        public static string LookupString39()
        {
            return ResourceKeys.CachedStrings[39] ?? ResourceKeys.Decode(39, 551, 7);
        }

        /// <summary>
        /// 558+2=560, the first of another run of single bytes.
        /// </summary>
        public static string LookupString40()
        {
            return ResourceKeys.CachedStrings[40] ?? ResourceKeys.Decode(40, 558, 2);
        }

        /// <summary>
        /// Slots 41 to 43 read single bytes at 560, 561 and 562, so slot 44 starts at 563.
        /// </summary>
        public static string LookupString41()
        {
            return ResourceKeys.CachedStrings[41] ?? ResourceKeys.Decode(41, 560, 1);
        }

        /// <summary>
        /// Byte 561 alone.
        /// </summary>
        public static string LookupString42()
        {
            return ResourceKeys.CachedStrings[42] ?? ResourceKeys.Decode(42, 561, 1);
        }

        /// <summary>
        /// Byte 562 alone.
        /// </summary>
        public static string LookupString43()
        {
            return ResourceKeys.CachedStrings[43] ?? ResourceKeys.Decode(43, 562, 1);
        }

        /// <summary>
        /// 563+2=565, the offset of slot 45.
        /// </summary>
        public static string LookupString44()
        {
            return ResourceKeys.CachedStrings[44] ?? ResourceKeys.Decode(44, 563, 2);
        }

        /// <summary>
        /// 565+6=571, the offset of slot 46.
        /// </summary>
        public static string LookupString45()
        {
            return ResourceKeys.CachedStrings[45] ?? ResourceKeys.Decode(45, 565, 6);
        }

        /// <summary>
        /// 571+10=581, where slot 47 begins.
        /// </summary>
        public static string LookupString46()
        {
            return ResourceKeys.CachedStrings[46] ?? ResourceKeys.Decode(46, 571, 10);
        }

        /// <summary>
        /// 581+12=593, where slot 48 begins.
        /// </summary>
        public static string LookupString47()
        {
            return ResourceKeys.CachedStrings[47] ?? ResourceKeys.Decode(47, 581, 12);
        }

        /// <summary>
        /// 593+2=595, the start of slot 49.
        /// </summary>
        public static string LookupString48()
        {
            return ResourceKeys.CachedStrings[48] ?? ResourceKeys.Decode(48, 593, 2);
        }

        /// <summary>
        /// 595+11=606, the start of slot 50.
        /// </summary>
        public static string LookupString49()
        {
            return ResourceKeys.CachedStrings[49] ?? ResourceKeys.Decode(49, 595, 11);
        }

        /// <summary>
        /// Bytes 606 to 620, so slot 51 begins at 621.
        /// </summary>
        public static string LookupString50()
        {
            return ResourceKeys.CachedStrings[50] ?? ResourceKeys.Decode(50, 606, 15);
        }

        /// <summary>
        /// 621+6=627, the offset of slot 52.
        /// </summary>
        public static string LookupString51()
        {
            return ResourceKeys.CachedStrings[51] ?? ResourceKeys.Decode(51, 621, 6);
        }

        /// <summary>
        /// 627+6=633, the offset of slot 53.
        /// </summary>
        public static string LookupString52()
        {
            return ResourceKeys.CachedStrings[52] ?? ResourceKeys.Decode(52, 627, 6);
        }

        /// <summary>
        /// 633+15=648, where slot 54 begins.
        /// </summary>
        public static string LookupString53()
        {
            return ResourceKeys.CachedStrings[53] ?? ResourceKeys.Decode(53, 633, 15);
        }

        /// <summary>
        /// 648+5=653, where slot 55 begins.
        /// </summary>
        public static string LookupString54()
        {
            return ResourceKeys.CachedStrings[54] ?? ResourceKeys.Decode(54, 648, 5);
        }

        /// <summary>
        /// 653+10=663, the start of slot 56.
        /// </summary>
        public static string LookupString55()
        {
            return ResourceKeys.CachedStrings[55] ?? ResourceKeys.Decode(55, 653, 10);
        }

        /// <summary>
        /// 663+11=674, the start of slot 57.
        /// </summary>
        public static string LookupString56()
        {
            return ResourceKeys.CachedStrings[56] ?? ResourceKeys.Decode(56, 663, 11);
        }

        /// <summary>
        /// 674+15=689, the offset of slot 58.
        /// </summary>
        public static string LookupString57()
        {
            return ResourceKeys.CachedStrings[57] ?? ResourceKeys.Decode(57, 674, 15);
        }

        /// <summary>
        /// 689+15=704, the offset of slot 59.
        /// </summary>
        public static string LookupString58()
        {
            return ResourceKeys.CachedStrings[58] ?? ResourceKeys.Decode(58, 689, 15);
        }

        /// <summary>
        /// 704+10=714, where slot 60 starts.
        /// </summary>
        public static string LookupString59()
        {
            return ResourceKeys.CachedStrings[59] ?? ResourceKeys.Decode(59, 704, 10);
        }

        /// <summary>
        /// A 20-byte slice, 714 to 733, so slot 61 begins at 734.
        /// </summary>
        public static string LookupString60()
        {
            return ResourceKeys.CachedStrings[60] ?? ResourceKeys.Decode(60, 714, 20);
        }

        /// <summary>
        /// 734+4=738, the offset of slot 62.
        /// </summary>
        public static string LookupString61()
        {
            return ResourceKeys.CachedStrings[61] ?? ResourceKeys.Decode(61, 734, 4);
        }

        /// <summary>
        /// 738+11=749, the start of the run of six-byte slices.
        /// </summary>
        public static string LookupString62()
        {
            return ResourceKeys.CachedStrings[62] ?? ResourceKeys.Decode(62, 738, 11);
        }

        /// <summary>
        /// Bytes 749 to 754.
        /// </summary>
        public static string LookupString63()
        {
            return ResourceKeys.CachedStrings[63] ?? ResourceKeys.Decode(63, 749, 6);
        }

        /// <summary>
        /// Bytes 755 to 760, and 755+6=761 is where slot 65 begins.
        /// </summary>
        public static string LookupString64()
        {
            return ResourceKeys.CachedStrings[64] ?? ResourceKeys.Decode(64, 755, 6);
        }

        public static string LookupString65()
        {
            // Slots 63 to 70 take 6 bytes each, from 749 up to 796. Changing one length moves all
            // offsets after it.
            return ResourceKeys.CachedStrings[65] ?? ResourceKeys.Decode(65, 761, 6);
        }

        /// <summary>
        /// Bytes 767 to 772.
        /// </summary>
        public static string LookupString66()
        {
            return ResourceKeys.CachedStrings[66] ?? ResourceKeys.Decode(66, 767, 6);
        }

        /// <summary>
        /// Bytes 773 to 778.
        /// </summary>
        public static string LookupString67()
        {
            return ResourceKeys.CachedStrings[67] ?? ResourceKeys.Decode(67, 773, 6);
        }

        /// <summary>
        /// Bytes 779 to 784.
        /// </summary>
        public static string LookupString68()
        {
            return ResourceKeys.CachedStrings[68] ?? ResourceKeys.Decode(68, 779, 6);
        }

        /// <summary>
        /// Bytes 785 to 790.
        /// </summary>
        public static string LookupString69()
        {
            return ResourceKeys.CachedStrings[69] ?? ResourceKeys.Decode(69, 785, 6);
        }

        /// <summary>
        /// The last six-byte slice, 791 to 796. Then 791+6=797 is where slot 71 begins.
        /// </summary>
        public static string LookupString70()
        {
            return ResourceKeys.CachedStrings[70] ?? ResourceKeys.Decode(70, 791, 6);
        }

        /// <summary>
        /// 797+15=812, the offset of slot 72.
        /// </summary>
        public static string LookupString71()
        {
            return ResourceKeys.CachedStrings[71] ?? ResourceKeys.Decode(71, 797, 15);
        }

        /// <summary>
        /// 812+15=827, the offset of slot 73.
        /// </summary>
        public static string LookupString72()
        {
            return ResourceKeys.CachedStrings[72] ?? ResourceKeys.Decode(72, 812, 15);
        }

        /// <summary>
        /// 827+5=832, where slot 74 begins.
        /// </summary>
        public static string LookupString73()
        {
            return ResourceKeys.CachedStrings[73] ?? ResourceKeys.Decode(73, 827, 5);
        }

        /// <summary>
        /// 832+7=839, where slot 75 begins.
        /// </summary>
        public static string LookupString74()
        {
            return ResourceKeys.CachedStrings[74] ?? ResourceKeys.Decode(74, 832, 7);
        }

        /// <summary>
        /// 839+9=848, the start of slot 76.
        /// </summary>
        public static string LookupString75()
        {
            return ResourceKeys.CachedStrings[75] ?? ResourceKeys.Decode(75, 839, 9);
        }

        /// <summary>
        /// 848+11=859, the start of slot 77.
        /// </summary>
        public static string LookupString76()
        {
            return ResourceKeys.CachedStrings[76] ?? ResourceKeys.Decode(76, 848, 11);
        }

        /// <summary>
        /// 859+15=874, the offset of slot 78.
        /// </summary>
        public static string LookupString77()
        {
            return ResourceKeys.CachedStrings[77] ?? ResourceKeys.Decode(77, 859, 15);
        }

        /// <summary>
        /// 874+20=894, the offset of slot 79.
        /// </summary>
        public static string LookupString78()
        {
            return ResourceKeys.CachedStrings[78] ?? ResourceKeys.Decode(78, 874, 20);
        }

        /// <summary>
        /// 894+26=920, the first of the three single bytes that follow.
        /// </summary>
        public static string LookupString79()
        {
            return ResourceKeys.CachedStrings[79] ?? ResourceKeys.Decode(79, 894, 26);
        }

        public static string LookupString80()
        {
            // Slots 80 to 82 are single bytes at 920, 921 and 922.
            return ResourceKeys.CachedStrings[80] ?? ResourceKeys.Decode(80, 920, 1);
        }

        /// <summary>
        /// Byte 921 alone.
        /// </summary>
        public static string LookupString81()
        {
            return ResourceKeys.CachedStrings[81] ?? ResourceKeys.Decode(81, 921, 1);
        }

        /// <summary>
        /// Byte 922 alone. Then 922+1=923 is where slot 83 begins.
        /// </summary>
        public static string LookupString82()
        {
            return ResourceKeys.CachedStrings[82] ?? ResourceKeys.Decode(82, 922, 1);
        }

        public static string LookupString83()
        {
            // Slots 83 to 89 are read by Import3DPlugin for the dialog filter, the extension
            // check, the log messages and the serializer namespace.
            return ResourceKeys.CachedStrings[83] ?? ResourceKeys.Decode(83, 923, 23);
        }

        /// <summary>
        /// 946+4=950, the offset of slot 85.
        /// </summary>
        public static string LookupString84()
        {
            return ResourceKeys.CachedStrings[84] ?? ResourceKeys.Decode(84, 946, 4);
        }

        /// <summary>
        /// 950+23=973, where the 51-byte slice of slot 86 starts.
        /// </summary>
        public static string LookupString85()
        {
            return ResourceKeys.CachedStrings[85] ?? ResourceKeys.Decode(85, 950, 23);
        }

        public static string LookupString86()
        {
            // Passed to XmlSerializer as the default namespace, so the root element of an imported
            // file must be in this namespace or Deserialize fails.
            return ResourceKeys.CachedStrings[86] ?? ResourceKeys.Decode(86, 973, 51);
        }

        public static string LookupString87()
        {
            // Starts at 1024 = 973+51, exactly where LookupString86 ends.
            return ResourceKeys.CachedStrings[87] ?? ResourceKeys.Decode(87, 1024, 22);
        }

        /// <summary>
        /// 1046+26=1072, the offset of slot 89.
        /// </summary>
        public static string LookupString88()
        {
            return ResourceKeys.CachedStrings[88] ?? ResourceKeys.Decode(88, 1046, 26);
        }

        /// <summary>
        /// 1072+30=1102, where the final slice begins.
        /// </summary>
        public static string LookupString89()
        {
            return ResourceKeys.CachedStrings[89] ?? ResourceKeys.Decode(89, 1072, 30);
        }

        public static string LookupString90()
        {
            // This is the last slice, bytes 1102 to 1111. A new string would start at 1112 and
            // need slot 91.
            return ResourceKeys.CachedStrings[90] ?? ResourceKeys.Decode(90, 1102, 10);
        }
    

        // Named accessors the import calls; each returns its own name.
        public static string AlignCenter() => nameof(AlignCenter);

        /// <summary>
        /// Each accessor, like AlignCenter above, returns nameof of itself. Renaming one of these
        /// methods therefore changes the string its callers receive, and no accessor reads
        /// EncodedBytes or CachedStrings.
        /// </summary>
        public static string AlignLeft() => nameof(AlignLeft);

        public static string AlignRight() => nameof(AlignRight);

        public static string AlignmentProperty() => nameof(AlignmentProperty);

        public static string AngleAlignProperty() => nameof(AngleAlignProperty);

        public static string AngleParameter() => nameof(AngleParameter);

        public static string ArcModelObjectParameter() => nameof(ArcModelObjectParameter);

        public static string AreaModelObjectParameter() => nameof(AreaModelObjectParameter);

        public static string ConvertChangeName() => nameof(ConvertChangeName);

        public static string CutTypeProperty() => nameof(CutTypeProperty);

        public static string DefaultMaterial() => nameof(DefaultMaterial);

        public static string DefaultMaterialAlias() => nameof(DefaultMaterialAlias);

        public static string FlangeThicknessProperty() => nameof(FlangeThicknessProperty);

        public static string FragmentFileExtension() => nameof(FragmentFileExtension);

        /// <summary>
        /// ProfileData passes this name to FragmentHelper.WriteProperty with the candidate's
        /// height. A fragment file without a variable of this name is left unchanged, because
        /// WriteProperty skips a null variable.
        /// </summary>
        public static string HeightProperty() => nameof(HeightProperty);

        public static string HoleAngleParameter() => nameof(HoleAngleParameter);

        public static string LcsName() => nameof(LcsName);

        public static string LcsPrefix() => nameof(LcsPrefix);

        /// <summary>
        /// ProfileData writes the start-to-end distance divided by the document's unit scale under
        /// this name. For example, 2.5 m in a document with scale 0.001 gives 2500.
        /// </summary>
        public static string LengthProperty() => nameof(LengthProperty);

        public static string LengthUnit() => nameof(LengthUnit);

        public static string MaterialAlias1() => nameof(MaterialAlias1);

        public static string MaterialAlias10a() => nameof(MaterialAlias10a);

        public static string MaterialAlias10b() => nameof(MaterialAlias10b);

        public static string MaterialAlias1b() => nameof(MaterialAlias1b);

        public static string MaterialAlias2() => nameof(MaterialAlias2);

        public static string MaterialAlias3() => nameof(MaterialAlias3);

        public static string MaterialAlias4() => nameof(MaterialAlias4);

        public static string MaterialAlias5() => nameof(MaterialAlias5);

        public static string MaterialAlias6a() => nameof(MaterialAlias6a);

        public static string MaterialAlias6b() => nameof(MaterialAlias6b);

        public static string MaterialAlias7() => nameof(MaterialAlias7);

        public static string MaterialAlias8a() => nameof(MaterialAlias8a);

        public static string MaterialAlias8b() => nameof(MaterialAlias8b);

        public static string MaterialAlias9a() => nameof(MaterialAlias9a);

        public static string MaterialAlias9b() => nameof(MaterialAlias9b);

        public static string MaterialFragment5() => nameof(MaterialFragment5);

        public static string MaterialName1() => nameof(MaterialName1);

        public static string MaterialName10() => nameof(MaterialName10);

        public static string MaterialName11() => nameof(MaterialName11);

        public static string MaterialName12() => nameof(MaterialName12);

        public static string MaterialName13() => nameof(MaterialName13);

        public static string MaterialName2() => nameof(MaterialName2);

        public static string MaterialName3() => nameof(MaterialName3);

        public static string MaterialName4() => nameof(MaterialName4);

        public static string MaterialName5() => nameof(MaterialName5);

        public static string MaterialName6() => nameof(MaterialName6);

        public static string MaterialName8() => nameof(MaterialName8);

        public static string MaterialName9() => nameof(MaterialName9);

        /// <summary>
        /// Written as a text value, so the material string from ProfileData goes into the variable
        /// as it stands, including a null material.
        /// </summary>
        public static string MaterialNameProperty() => nameof(MaterialNameProperty);

        public static string MaterialStandardProperty() => nameof(MaterialStandardProperty);

        public static string MaterialTypeParameter() => nameof(MaterialTypeParameter);

        public static string RadiusProperty() => nameof(RadiusProperty);

        public static string RodCatalogArgumentName() => nameof(RodCatalogArgumentName);

        public static string RodChooserArgumentName() => nameof(RodChooserArgumentName);

        public static string RotationProperty() => nameof(RotationProperty);

        public static string SecondHeightProperty() => nameof(SecondHeightProperty);

        public static string SecondThicknessProperty() => nameof(SecondThicknessProperty);

        public static string SettingKey() => nameof(SettingKey);

        public static string SheetClipParameter() => nameof(SheetClipParameter);

        public static string SheetDistanceParameter() => nameof(SheetDistanceParameter);

        public static string SheetExtraParameter() => nameof(SheetExtraParameter);

        public static string SheetHParameter() => nameof(SheetHParameter);

        public static string SheetMetalTypeParameter() => nameof(SheetMetalTypeParameter);

        public static string SheetRParameter() => nameof(SheetRParameter);

        public static string SheetTypeParameter() => nameof(SheetTypeParameter);

        public static string SheetUParameter() => nameof(SheetUParameter);

        public static string SheetWParameter() => nameof(SheetWParameter);

        public static string SheetXParameter() => nameof(SheetXParameter);

        public static string SheetYParameter() => nameof(SheetYParameter);

        public static string SheetZParameter() => nameof(SheetZParameter);

        public static string SizeTextParameter() => nameof(SizeTextParameter);

        public static string ThicknessParameter() => nameof(ThicknessParameter);

        public static string WallThicknessProperty() => nameof(WallThicknessProperty);

        /// <summary>
        /// Used with the candidate's width in the same way HeightProperty is used with its height.
        /// </summary>
        public static string WidthProperty() => nameof(WidthProperty);
    }
}
