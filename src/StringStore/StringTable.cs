/*
 * Hands out a fixed set of texts by number, decoding each one on first use from a shared UTF-8
 * byte buffer and keeping the result in a static cache array. Each public accessor ties one cache
 * index to one byte offset and byte length, and calls Decode only while that slot is still null,
 * so in a single-threaded run each text is decoded once and then served from the cache. RawData
 * and CachedStrings are static fields that these methods only read and fill, so both have to be
 * assigned before the first accessor call. The internal methods that follow return their own
 * method names through nameof without reading the buffer or the cache; Mm and StringAt1273 instead
 * pass that name to NameGuid and return whatever it gives.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace StringStore
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal partial class StringTable
    {
        /// <summary>
        /// Holds every text of the table as UTF-8 bytes back to back. Each accessor below reads a
        /// fixed byte range of it, so the buffer must be filled before the first call and must hold
        /// at least 13955 bytes (last range starts at 13934 with length 21). Changing any text's
        /// byte length shifts every later offset.
        /// </summary>
        internal static byte[] RawData;
        /// <summary>
        /// Cache indexed by text number. It must be allocated with at least 385 slots (indices 0 to
        /// 384) before any accessor runs, or the lookup throws. A null slot means not yet decoded.
        /// </summary>
        internal static string[] CachedStrings;
        /// <summary>
        /// Decodes one byte range and stores the result in the cache slot for that index, so later
        /// calls skip decoding. The length is a count of bytes, not characters, so a text with
        /// multi-byte characters yields fewer chars than its length.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            // Throws if offset or length falls outside RawData. A zero length gives an empty
            // string rather than null.
            string value = Encoding.UTF8.GetString(RawData, offset, length);
            // No lock is taken. Two threads racing on the same index both decode the same bytes
            // and store equal strings, so the later write changes nothing visible.
            CachedStrings[index] = value;
            // The object that was just stored is returned, so in a single-threaded run the first
            // call and every later cache hit of one accessor yield the same string instance, and
            // ReferenceEquals between two results of that accessor holds.
            return value;
        }
        /// <summary>
        /// Each accessor returns the cached text if present, else decodes it once. Ranges are
        /// contiguous: every offset equals the previous offset plus the previous length. For
        /// example, text 0 covers bytes 0 to 77, so text 1 starts at 78, and text 2 starts at 78 +
        /// 35 = 113.
        /// </summary>
        public static string StringAt0()
        {
            // Index, offset and length must stay in step. A wrong index here would cache this text
            // under another number and return it from that accessor.
            return CachedStrings[0] ?? Decode(0, 0, 78);
        }
        public static string StringAt1()
        {
            // Worked example of the shifting rule: if text 1 grew from 35 to 36 bytes, StringAt2
            // would have to move from 113 to 114, every later offset would rise by one,
            // StringAt384 would start at 13935 and the buffer would need at least 13956 bytes.
            return CachedStrings[1] ?? Decode(1, 78, 35);
        }
        public static string StringAt2()
        {
            // Text 2 covers bytes 113 to 202, and 203 is the offset StringAt3 uses. At 90 bytes it
            // is the longest range before text 240, which has the same length.
            return CachedStrings[2] ?? Decode(2, 113, 90);
        }
        public static string StringAt3()
        {
            // Once slot 3 is filled this returns without reading RawData, so replacing RawData
            // afterwards does not change this text: the accessor keeps returning what was decoded
            // from the earlier buffer.
            return CachedStrings[3] ?? Decode(3, 203, 36);
        }
        public static string StringAt4()
        {
            // Only bytes 239 to 276 are decoded here, so an invalid UTF-8 byte elsewhere in the
            // buffer has no effect on this text; each accessor sees its own range alone.
            return CachedStrings[4] ?? Decode(4, 239, 38);
        }
        public static string StringAt5()
        {
            // CachedStrings is indexed before Decode is reached, so if the cache array is still
            // null this line throws NullReferenceException even when RawData is already assigned.
            return CachedStrings[5] ?? Decode(5, 277, 36);
        }
        public static string StringAt6()
        {
            // Texts 6 and 7 both take 32 bytes, at 313 and 345; the matching lengths are simply
            // the byte counts written here and say nothing about the two texts being alike.
            return CachedStrings[6] ?? Decode(6, 313, 32);
        }
        public static string StringAt7()
        {
            return CachedStrings[7] ?? Decode(7, 345, 32);
        }
        public static string StringAt8()
        {
            // Text 8 runs 49 bytes, 377 to 425, so StringAt9 starts at 426. A buffer shorter than
            // 426 bytes makes this call throw while StringAt0 to StringAt7 still decode, because
            // each accessor only checks its own range.
            return CachedStrings[8] ?? Decode(8, 377, 49);
        }
        public static string StringAt9()
        {
            return CachedStrings[9] ?? Decode(9, 426, 38);
        }
        public static string StringAt10()
        {
            // 464 = 426 + 38, the start of text 9 plus its length; every accessor in this table
            // can be checked the same way by adding the previous offset and length.
            return CachedStrings[10] ?? Decode(10, 464, 43);
        }
        public static string StringAt11()
        {
            return CachedStrings[11] ?? Decode(11, 507, 40);
        }
        public static string StringAt12()
        {
            // Text 12 spans 547 to 592; 547 + 46 = 593 is the offset of text 13 on the next
            // accessor.
            return CachedStrings[12] ?? Decode(12, 547, 46);
        }
        public static string StringAt13()
        {
            return CachedStrings[13] ?? Decode(13, 593, 53);
        }
        public static string StringAt14()
        {
            // Text 14 spans 646 to 687. Nothing links neighbouring accessors at run time; the
            // ranges line up only because the literal numbers were written that way, so a mistyped
            // offset shows up only as a wrong or garbled text.
            return CachedStrings[14] ?? Decode(14, 646, 42);
        }
        public static string StringAt15()
        {
            // The accessors take no argument, so code that needs a text by a number computed at
            // run time can only read CachedStrings directly, and a slot read that way is still
            // null until its accessor has run once.
            return CachedStrings[15] ?? Decode(15, 688, 38);
        }
        public static string StringAt16()
        {
            return CachedStrings[16] ?? Decode(16, 726, 39);
        }
        public static string StringAt17()
        {
            // Decode fills only the slot it is given, so the accessors can be called in any order;
            // no text depends on another having been decoded first.
            return CachedStrings[17] ?? Decode(17, 765, 37);
        }
        public static string StringAt18()
        {
            return CachedStrings[18] ?? Decode(18, 802, 37);
        }
        public static string StringAt19()
        {
            // At 52 bytes text 19 ends at byte 890, and 891 opens text 20.
            return CachedStrings[19] ?? Decode(19, 839, 52);
        }
        public static string StringAt20()
        {
            // CachedStrings is internal and writable, so a string that other code stores in slot
            // 20 is returned as is; this accessor never compares the cached value with the bytes
            // at 891.
            return CachedStrings[20] ?? Decode(20, 891, 38);
        }
        public static string StringAt21()
        {
            return CachedStrings[21] ?? Decode(21, 929, 46);
        }
        public static string StringAt22()
        {
            // Text 22 covers 975 to 1019; the next offset is 975 + 45 = 1020.
            return CachedStrings[22] ?? Decode(22, 975, 45);
        }
        public static string StringAt23()
        {
            return CachedStrings[23] ?? Decode(23, 1020, 50);
        }
        public static string StringAt24()
        {
            // Text 24 covers 1070 to 1125. At 56 bytes it is the longest range between text 2 and
            // text 240.
            return CachedStrings[24] ?? Decode(24, 1070, 56);
        }
        public static string StringAt25()
        {
            // Texts 25 and 26 are 19 bytes each; 1126 + 19 = 1145, the offset of text 26.
            return CachedStrings[25] ?? Decode(25, 1126, 19);
        }
        public static string StringAt26()
        {
            return CachedStrings[26] ?? Decode(26, 1145, 19);
        }
        public static string StringAt27()
        {
            return CachedStrings[27] ?? Decode(27, 1164, 25);
        }
        public static string StringAt28()
        {
            // Slot 28 holds the decoded bytes 1189 to 1217 once this accessor has run; every
            // accessor uses the number in its own name as its cache index, so no other accessor
            // reads or writes this slot.
            return CachedStrings[28] ?? Decode(28, 1189, 29);
        }
        public static string StringAt29()
        {
            return CachedStrings[29] ?? Decode(29, 1218, 33);
        }
        public static string StringAt30()
        {
            // Text 30 covers 1251 to 1282, and text 31 starts at 1251 + 32 = 1283.
            return CachedStrings[30] ?? Decode(30, 1251, 32);
        }
        public static string StringAt31()
        {
            return CachedStrings[31] ?? Decode(31, 1283, 37);
        }
        public static string StringAt32()
        {
            // Text 32 runs 46 bytes, 1320 to 1365, so text 33 starts at 1366.
            return CachedStrings[32] ?? Decode(32, 1320, 46);
        }
        public static string StringAt33()
        {
            return CachedStrings[33] ?? Decode(33, 1366, 52);
        }
        public static string StringAt34()
        {
            // Texts 33 and 34 are 52 and 53 bytes, taking the running total from 1366 to 1471.
            return CachedStrings[34] ?? Decode(34, 1418, 53);
        }
        public static string StringAt35()
        {
            return CachedStrings[35] ?? Decode(35, 1471, 35);
        }
        public static string StringAt36()
        {
            // Text 36 covers 1506 to 1544; 1506 + 39 = 1545 opens text 37.
            return CachedStrings[36] ?? Decode(36, 1506, 39);
        }
        public static string StringAt37()
        {
            return CachedStrings[37] ?? Decode(37, 1545, 42);
        }
        public static string StringAt38()
        {
            // Text 38 is 27 bytes, 1587 to 1613, shorter than the texts on either side.
            return CachedStrings[38] ?? Decode(38, 1587, 27);
        }
        public static string StringAt39()
        {
            return CachedStrings[39] ?? Decode(39, 1614, 36);
        }
        public static string StringAt40()
        {
            // Text 40 covers exactly 40 bytes, 1650 to 1689, and text 41 starts at 1690.
            return CachedStrings[40] ?? Decode(40, 1650, 40);
        }
        public static string StringAt41()
        {
            return CachedStrings[41] ?? Decode(41, 1690, 34);
        }
        public static string StringAt42()
        {
            return CachedStrings[42] ?? Decode(42, 1724, 33);
        }
        public static string StringAt43()
        {
            return CachedStrings[43] ?? Decode(43, 1757, 38);
        }
        public static string StringAt44()
        {
            // Texts 43 to 45 take 38, 48 and 44 bytes, bringing the running offset to 1887 before
            // the shorter texts that start with text 46.
            return CachedStrings[44] ?? Decode(44, 1795, 48);
        }
        public static string StringAt45()
        {
            return CachedStrings[45] ?? Decode(45, 1843, 44);
        }
        public static string StringAt46()
        {
            // From text 46 up to text 59 every range is between 10 and 23 bytes long, so this
            // stretch covers only 1887 to 2088.
            return CachedStrings[46] ?? Decode(46, 1887, 13);
        }
        public static string StringAt47()
        {
            return CachedStrings[47] ?? Decode(47, 1900, 17);
        }
        public static string StringAt48()
        {
            // Each range is decoded on its own, so a multi-byte UTF-8 sequence may not straddle
            // the boundary at 1917 between text 47 and text 48; split across two ranges, its
            // pieces would turn into replacement characters in both texts.
            return CachedStrings[48] ?? Decode(48, 1917, 10);
        }
        public static string StringAt49()
        {
            return CachedStrings[49] ?? Decode(49, 1927, 12);
        }
        public static string StringAt50()
        {
            return CachedStrings[50] ?? Decode(50, 1939, 17);
        }
        public static string StringAt51()
        {
            // Text 51 covers 1956 to 1968; 1956 + 13 = 1969 opens text 52.
            return CachedStrings[51] ?? Decode(51, 1956, 13);
        }
        public static string StringAt52()
        {
            return CachedStrings[52] ?? Decode(52, 1969, 16);
        }
        public static string StringAt53()
        {
            return CachedStrings[53] ?? Decode(53, 1985, 22);
        }
        public static string StringAt54()
        {
            // Texts 53 and 54 are 22 and 23 bytes, ending at 2029, so text 55 starts at 2030.
            return CachedStrings[54] ?? Decode(54, 2007, 23);
        }
        public static string StringAt55()
        {
            // Text 55 is 10 bytes, 2030 to 2039.
            return CachedStrings[55] ?? Decode(55, 2030, 10);
        }
        public static string StringAt56()
        {
            return CachedStrings[56] ?? Decode(56, 2040, 12);
        }
        public static string StringAt57()
        {
            return CachedStrings[57] ?? Decode(57, 2052, 13);
        }
        public static string StringAt58()
        {
            return CachedStrings[58] ?? Decode(58, 2065, 11);
        }
        public static string StringAt59()
        {
            // Text 59 ends at byte 2088, and 2076 + 13 = 2089 is the offset that text 60 and text
            // 61 share, the only offset used by two accessors.
            return CachedStrings[59] ?? Decode(59, 2076, 13);
        }
        /// <summary>
        /// Zero-length range. The decoded empty string is non-null, so it is cached after the first
        /// call like any other text.
        /// </summary>
        public static string StringAt60()
        {
            // Decode is still called here with length 0; GetString then reads no bytes, so this
            // call only needs 2089 not to exceed RawData's length.
            return CachedStrings[60] ?? Decode(60, 2089, 0);
        }
        /// <summary>
        /// Starts at the same offset as text 60 because text 60 takes no bytes: 2089 + 0 = 2089.
        /// </summary>
        public static string StringAt61()
        {
            return CachedStrings[61] ?? Decode(61, 2089, 10);
        }
        public static string StringAt62()
        {
            // Texts 61 and 62 are 10 bytes each, 2089 to 2098 and 2099 to 2108.
            return CachedStrings[62] ?? Decode(62, 2099, 10);
        }
        public static string StringAt63()
        {
            return CachedStrings[63] ?? Decode(63, 2109, 9);
        }
        public static string StringAt64()
        {
            // Text 64 covers 2118 to 2132, and 2118 + 15 = 2133 opens text 65.
            return CachedStrings[64] ?? Decode(64, 2118, 15);
        }
        public static string StringAt65()
        {
            return CachedStrings[65] ?? Decode(65, 2133, 16);
        }
        public static string StringAt66()
        {
            // Texts 65 and 66 are 16 bytes each, 2133 to 2148 and 2149 to 2164.
            return CachedStrings[66] ?? Decode(66, 2149, 16);
        }
        public static string StringAt67()
        {
            return CachedStrings[67] ?? Decode(67, 2165, 15);
        }
        public static string StringAt68()
        {
            // Text 68 is 6 bytes, 2180 to 2185, and text 69 right after it is 5 bytes, 2186 to
            // 2190.
            return CachedStrings[68] ?? Decode(68, 2180, 6);
        }
        public static string StringAt69()
        {
            return CachedStrings[69] ?? Decode(69, 2186, 5);
        }
        public static string StringAt70()
        {
            // Text 70 covers 2191 to 2200; 2191 + 10 = 2201 opens text 71.
            return CachedStrings[70] ?? Decode(70, 2191, 10);
        }
        public static string StringAt71()
        {
            return CachedStrings[71] ?? Decode(71, 2201, 8);
        }
        public static string StringAt72()
        {
            // Text 72 is 7 bytes, 2209 to 2215.
            return CachedStrings[72] ?? Decode(72, 2209, 7);
        }
        public static string StringAt73()
        {
            return CachedStrings[73] ?? Decode(73, 2216, 16);
        }
        public static string StringAt74()
        {
            // Texts 73 and 74 take 16 and 10 bytes, so text 75 starts at 2216 + 26 = 2242.
            return CachedStrings[74] ?? Decode(74, 2232, 10);
        }
        public static string StringAt75()
        {
            return CachedStrings[75] ?? Decode(75, 2242, 13);
        }
        public static string StringAt76()
        {
            return CachedStrings[76] ?? Decode(76, 2255, 9);
        }
        public static string StringAt77()
        {
            // From text 77 through text 104 the lengths alternate 6 and 14 bytes, so each pair
            // takes 20 bytes: pair 77 and 78 starts at 2264, pair 79 and 80 at 2284, and pair 103
            // and 104 at 2264 + 13 × 20 = 2524.
            return CachedStrings[77] ?? Decode(77, 2264, 6);
        }
        public static string StringAt78()
        {
            return CachedStrings[78] ?? Decode(78, 2270, 14);
        }
        public static string StringAt79()
        {
            // 2284 = 2264 + 20, the start of the second 6-and-14 pair.
            return CachedStrings[79] ?? Decode(79, 2284, 6);
        }
        public static string StringAt80()
        {
            return CachedStrings[80] ?? Decode(80, 2290, 14);
        }
        public static string StringAt81()
        {
            return CachedStrings[81] ?? Decode(81, 2304, 6);
        }
        public static string StringAt82()
        {
            return CachedStrings[82] ?? Decode(82, 2310, 14);
        }
        public static string StringAt83()
        {
            return CachedStrings[83] ?? Decode(83, 2324, 6);
        }
        public static string StringAt84()
        {
            // Text 84 at 2330 is the 14-byte half of the pair that starts at 2324 = 2264 + 3 × 20.
            return CachedStrings[84] ?? Decode(84, 2330, 14);
        }
        public static string StringAt85()
        {
            return CachedStrings[85] ?? Decode(85, 2344, 6);
        }
        public static string StringAt86()
        {
            return CachedStrings[86] ?? Decode(86, 2350, 14);
        }
        public static string StringAt87()
        {
            return CachedStrings[87] ?? Decode(87, 2364, 6);
        }
        public static string StringAt88()
        {
            return CachedStrings[88] ?? Decode(88, 2370, 14);
        }
        public static string StringAt89()
        {
            // 2384 = 2264 + 6 × 20, so text 89 opens the seventh 6-and-14 pair.
            return CachedStrings[89] ?? Decode(89, 2384, 6);
        }
        public static string StringAt90()
        {
            return CachedStrings[90] ?? Decode(90, 2390, 14);
        }
        public static string StringAt91()
        {
            return CachedStrings[91] ?? Decode(91, 2404, 6);
        }
        public static string StringAt92()
        {
            return CachedStrings[92] ?? Decode(92, 2410, 14);
        }
        public static string StringAt93()
        {
            return CachedStrings[93] ?? Decode(93, 2424, 6);
        }
        public static string StringAt94()
        {
            return CachedStrings[94] ?? Decode(94, 2430, 14);
        }
        public static string StringAt95()
        {
            return CachedStrings[95] ?? Decode(95, 2444, 6);
        }
        public static string StringAt96()
        {
            // Text 96 at 2450 is the 14-byte half of the pair starting at 2444 = 2264 + 9 × 20.
            return CachedStrings[96] ?? Decode(96, 2450, 14);
        }
        public static string StringAt97()
        {
            return CachedStrings[97] ?? Decode(97, 2464, 6);
        }
        public static string StringAt98()
        {
            return CachedStrings[98] ?? Decode(98, 2470, 14);
        }
        public static string StringAt99()
        {
            return CachedStrings[99] ?? Decode(99, 2484, 6);
        }
        public static string StringAt100()
        {
            return CachedStrings[100] ?? Decode(100, 2490, 14);
        }
        public static string StringAt101()
        {
            return CachedStrings[101] ?? Decode(101, 2504, 6);
        }
        public static string StringAt102()
        {
            return CachedStrings[102] ?? Decode(102, 2510, 14);
        }
        public static string StringAt103()
        {
            return CachedStrings[103] ?? Decode(103, 2524, 6);
        }
        public static string StringAt104()
        {
            // Text 104 closes the alternating run at 2530 + 14 = 2544, where the 7-byte text 105
            // begins; fourteen pairs of 20 bytes add 280 to 2264.
            return CachedStrings[104] ?? Decode(104, 2530, 14);
        }
        public static string StringAt105()
        {
            return CachedStrings[105] ?? Decode(105, 2544, 7);
        }
        public static string StringAt106()
        {
            return CachedStrings[106] ?? Decode(106, 2551, 7);
        }
        public static string StringAt107()
        {
            return CachedStrings[107] ?? Decode(107, 2558, 11);
        }
        public static string StringAt108()
        {
            // Texts 107 and 108 are 11 bytes each, at 2558 and 2569.
            return CachedStrings[108] ?? Decode(108, 2569, 11);
        }
        public static string StringAt109()
        {
            return CachedStrings[109] ?? Decode(109, 2580, 9);
        }
        public static string StringAt110()
        {
            return CachedStrings[110] ?? Decode(110, 2589, 12);
        }
        public static string StringAt111()
        {
            // Text 111 is 4 bytes, 2601 to 2604. Short ranges are cached like long ones; there is
            // no size below which the cache is skipped.
            return CachedStrings[111] ?? Decode(111, 2601, 4);
        }
        public static string StringAt112()
        {
            return CachedStrings[112] ?? Decode(112, 2605, 19);
        }
        public static string StringAt113()
        {
            // Text 113 is also 4 bytes, 2624 to 2627, between the 19-byte text 112 and the 17-byte
            // text 114.
            return CachedStrings[113] ?? Decode(113, 2624, 4);
        }
        public static string StringAt114()
        {
            return CachedStrings[114] ?? Decode(114, 2628, 17);
        }
        public static string StringAt115()
        {
            return CachedStrings[115] ?? Decode(115, 2645, 7);
        }
        public static string StringAt116()
        {
            return CachedStrings[116] ?? Decode(116, 2652, 12);
        }
        public static string StringAt117()
        {
            // Text 117 covers 2664 to 2685, and 2664 + 22 = 2686 opens text 118.
            return CachedStrings[117] ?? Decode(117, 2664, 22);
        }
        public static string StringAt118()
        {
            return CachedStrings[118] ?? Decode(118, 2686, 19);
        }
        public static string StringAt119()
        {
            // Texts 119 and 120 are 2 bytes each, 2705 to 2706 and 2707 to 2708; text 123 at 2730
            // is the only other 2-byte range.
            return CachedStrings[119] ?? Decode(119, 2705, 2);
        }
        public static string StringAt120()
        {
            return CachedStrings[120] ?? Decode(120, 2707, 2);
        }
        public static string StringAt121()
        {
            return CachedStrings[121] ?? Decode(121, 2709, 11);
        }
        public static string StringAt122()
        {
            return CachedStrings[122] ?? Decode(122, 2720, 10);
        }
        public static string StringAt123()
        {
            // Text 123 covers 2730 and 2731 only.
            return CachedStrings[123] ?? Decode(123, 2730, 2);
        }
        public static string StringAt124()
        {
            return CachedStrings[124] ?? Decode(124, 2732, 12);
        }
        public static string StringAt125()
        {
            return CachedStrings[125] ?? Decode(125, 2744, 13);
        }
        public static string StringAt126()
        {
            // Text 126 covers 2757 to 2768; 2757 + 12 = 2769 opens text 127.
            return CachedStrings[126] ?? Decode(126, 2757, 12);
        }
        public static string StringAt127()
        {
            return CachedStrings[127] ?? Decode(127, 2769, 16);
        }
        public static string StringAt128()
        {
            // Text 128 ends at 2797, leaving 2798 for the one-byte text 129.
            return CachedStrings[128] ?? Decode(128, 2785, 13);
        }
        /// <summary>
        /// One-byte range, so this text is a single ASCII character. A lone byte of a multi-byte
        /// UTF-8 sequence would decode to a replacement character instead.
        /// </summary>
        public static string StringAt129()
        {
            return CachedStrings[129] ?? Decode(129, 2798, 1);
        }
        public static string StringAt130()
        {
            // Text 130 starts right after the one-byte text 129: 2798 + 1 = 2799.
            return CachedStrings[130] ?? Decode(130, 2799, 10);
        }
        public static string StringAt131()
        {
            return CachedStrings[131] ?? Decode(131, 2809, 17);
        }
        public static string StringAt132()
        {
            return CachedStrings[132] ?? Decode(132, 2826, 11);
        }
        public static string StringAt133()
        {
            return CachedStrings[133] ?? Decode(133, 2837, 12);
        }
        public static string StringAt134()
        {
            // Text 134 is 23 bytes, 2849 to 2871, and text 135 starts at 2872.
            return CachedStrings[134] ?? Decode(134, 2849, 23);
        }
        public static string StringAt135()
        {
            return CachedStrings[135] ?? Decode(135, 2872, 18);
        }
        public static string StringAt136()
        {
            return CachedStrings[136] ?? Decode(136, 2890, 13);
        }
        public static string StringAt137()
        {
            return CachedStrings[137] ?? Decode(137, 2903, 17);
        }
        public static string StringAt138()
        {
            return CachedStrings[138] ?? Decode(138, 2920, 12);
        }
        public static string StringAt139()
        {
            return CachedStrings[139] ?? Decode(139, 2932, 12);
        }
        public static string StringAt140()
        {
            return CachedStrings[140] ?? Decode(140, 2944, 7);
        }
        public static string StringAt141()
        {
            // Text 141 is the second one-byte range, byte 2951 alone, so the single-byte rule
            // given for text 129 holds here as well; text 142 starts at 2952.
            return CachedStrings[141] ?? Decode(141, 2951, 1);
        }
        public static string StringAt142()
        {
            return CachedStrings[142] ?? Decode(142, 2952, 17);
        }
        public static string StringAt143()
        {
            return CachedStrings[143] ?? Decode(143, 2969, 8);
        }
        public static string StringAt144()
        {
            // Texts 143 and 144 are 8 bytes each and texts 145 and 146 are 14 bytes each, running
            // from 2969 to 3012.
            return CachedStrings[144] ?? Decode(144, 2977, 8);
        }
        public static string StringAt145()
        {
            return CachedStrings[145] ?? Decode(145, 2985, 14);
        }
        public static string StringAt146()
        {
            return CachedStrings[146] ?? Decode(146, 2999, 14);
        }
        public static string StringAt147()
        {
            return CachedStrings[147] ?? Decode(147, 3013, 15);
        }
        public static string StringAt148()
        {
            return CachedStrings[148] ?? Decode(148, 3028, 20);
        }
        public static string StringAt149()
        {
            // Text 149 covers 3048 to 3063, and 3048 + 16 = 3064 opens text 150.
            return CachedStrings[149] ?? Decode(149, 3048, 16);
        }
        public static string StringAt150()
        {
            return CachedStrings[150] ?? Decode(150, 3064, 15);
        }
        public static string StringAt151()
        {
            return CachedStrings[151] ?? Decode(151, 3079, 21);
        }
        public static string StringAt152()
        {
            return CachedStrings[152] ?? Decode(152, 3100, 18);
        }
        public static string StringAt153()
        {
            return CachedStrings[153] ?? Decode(153, 3118, 15);
        }
        public static string StringAt154()
        {
            return CachedStrings[154] ?? Decode(154, 3133, 16);
        }
        public static string StringAt155()
        {
            // Text 155 is 22 bytes, 3149 to 3170.
            return CachedStrings[155] ?? Decode(155, 3149, 22);
        }
        public static string StringAt156()
        {
            // Text 156 covers 3171 to 3199. At 29 bytes it is the longest range from text 130 up
            // to text 173.
            return CachedStrings[156] ?? Decode(156, 3171, 29);
        }
        public static string StringAt157()
        {
            return CachedStrings[157] ?? Decode(157, 3200, 16);
        }
        public static string StringAt158()
        {
            return CachedStrings[158] ?? Decode(158, 3216, 16);
        }
        public static string StringAt159()
        {
            return CachedStrings[159] ?? Decode(159, 3232, 13);
        }
        public static string StringAt160()
        {
            // Text 160 covers 3245 to 3262; 3245 + 18 = 3263 opens text 161.
            return CachedStrings[160] ?? Decode(160, 3245, 18);
        }
        public static string StringAt161()
        {
            return CachedStrings[161] ?? Decode(161, 3263, 16);
        }
        public static string StringAt162()
        {
            return CachedStrings[162] ?? Decode(162, 3279, 15);
        }
        public static string StringAt163()
        {
            return CachedStrings[163] ?? Decode(163, 3294, 9);
        }
        public static string StringAt164()
        {
            return CachedStrings[164] ?? Decode(164, 3303, 13);
        }
        public static string StringAt165()
        {
            // Texts 165 to 168 alternate 5 and 6 bytes: 3316, 3321, 3327 and 3332, each offset the
            // previous one plus 5 or 6.
            return CachedStrings[165] ?? Decode(165, 3316, 5);
        }
        public static string StringAt166()
        {
            return CachedStrings[166] ?? Decode(166, 3321, 6);
        }
        public static string StringAt167()
        {
            return CachedStrings[167] ?? Decode(167, 3327, 5);
        }
        public static string StringAt168()
        {
            return CachedStrings[168] ?? Decode(168, 3332, 6);
        }
        public static string StringAt169()
        {
            // Text 169 covers 3338 to 3352, right after the short texts 165 to 168.
            return CachedStrings[169] ?? Decode(169, 3338, 15);
        }
        public static string StringAt170()
        {
            return CachedStrings[170] ?? Decode(170, 3353, 12);
        }
        public static string StringAt171()
        {
            return CachedStrings[171] ?? Decode(171, 3365, 9);
        }
        public static string StringAt172()
        {
            return CachedStrings[172] ?? Decode(172, 3374, 14);
        }
        public static string StringAt173()
        {
            return CachedStrings[173] ?? Decode(173, 3388, 12);
        }
        public static string StringAt174()
        {
            // Text 174 is 30 bytes, 3400 to 3429, while text 175 right after it is only 3 bytes,
            // 3430 to 3432.
            return CachedStrings[174] ?? Decode(174, 3400, 30);
        }
        public static string StringAt175()
        {
            return CachedStrings[175] ?? Decode(175, 3430, 3);
        }
        public static string StringAt176()
        {
            return CachedStrings[176] ?? Decode(176, 3433, 5);
        }
        public static string StringAt177()
        {
            return CachedStrings[177] ?? Decode(177, 3438, 15);
        }
        public static string StringAt178()
        {
            return CachedStrings[178] ?? Decode(178, 3453, 19);
        }
        public static string StringAt179()
        {
            return CachedStrings[179] ?? Decode(179, 3472, 11);
        }
        public static string StringAt180()
        {
            // Texts 179 and 180 are 11 and 10 bytes, so text 181 starts at 3472 + 21 = 3493.
            return CachedStrings[180] ?? Decode(180, 3483, 10);
        }
        public static string StringAt181()
        {
            return CachedStrings[181] ?? Decode(181, 3493, 20);
        }
        public static string StringAt182()
        {
            return CachedStrings[182] ?? Decode(182, 3513, 19);
        }
        public static string StringAt183()
        {
            return CachedStrings[183] ?? Decode(183, 3532, 8);
        }
        public static string StringAt184()
        {
            // Texts 184 and 186 are 4 bytes and texts 185 and 187 are 7 bytes: 3540, 3544, 3551
            // and 3555, ending at 3562.
            return CachedStrings[184] ?? Decode(184, 3540, 4);
        }
        public static string StringAt185()
        {
            return CachedStrings[185] ?? Decode(185, 3544, 7);
        }
        public static string StringAt186()
        {
            return CachedStrings[186] ?? Decode(186, 3551, 4);
        }
        public static string StringAt187()
        {
            return CachedStrings[187] ?? Decode(187, 3555, 7);
        }
        public static string StringAt188()
        {
            return CachedStrings[188] ?? Decode(188, 3562, 18);
        }
        public static string StringAt189()
        {
            return CachedStrings[189] ?? Decode(189, 3580, 17);
        }
        public static string StringAt190()
        {
            // Text 190 is 25 bytes and text 191 20 bytes, 3597 to 3641 together.
            return CachedStrings[190] ?? Decode(190, 3597, 25);
        }
        public static string StringAt191()
        {
            return CachedStrings[191] ?? Decode(191, 3622, 20);
        }
        public static string StringAt192()
        {
            return CachedStrings[192] ?? Decode(192, 3642, 24);
        }
        public static string StringAt193()
        {
            // From text 192 to 199 the lengths alternate 24 and 19, so each pair covers 43 bytes:
            // 3642, 3685, 3728, 3771, and 3771 + 43 = 3814 for text 200.
            return CachedStrings[193] ?? Decode(193, 3666, 19);
        }
        public static string StringAt194()
        {
            return CachedStrings[194] ?? Decode(194, 3685, 24);
        }
        public static string StringAt195()
        {
            return CachedStrings[195] ?? Decode(195, 3709, 19);
        }
        public static string StringAt196()
        {
            return CachedStrings[196] ?? Decode(196, 3728, 24);
        }
        public static string StringAt197()
        {
            return CachedStrings[197] ?? Decode(197, 3752, 19);
        }
        public static string StringAt198()
        {
            return CachedStrings[198] ?? Decode(198, 3771, 24);
        }
        public static string StringAt199()
        {
            return CachedStrings[199] ?? Decode(199, 3795, 19);
        }
        public static string StringAt200()
        {
            // Texts 200 to 205 alternate 29 and 24 bytes, pairs of 53: 3814, 3867, 3920, and 3920
            // + 53 = 3973 for text 206.
            return CachedStrings[200] ?? Decode(200, 3814, 29);
        }
        public static string StringAt201()
        {
            return CachedStrings[201] ?? Decode(201, 3843, 24);
        }
        public static string StringAt202()
        {
            return CachedStrings[202] ?? Decode(202, 3867, 29);
        }
        public static string StringAt203()
        {
            return CachedStrings[203] ?? Decode(203, 3896, 24);
        }
        public static string StringAt204()
        {
            return CachedStrings[204] ?? Decode(204, 3920, 29);
        }
        public static string StringAt205()
        {
            return CachedStrings[205] ?? Decode(205, 3949, 24);
        }
        public static string StringAt206()
        {
            // Text 206 is 32 bytes and text 207 is 27, from 3973 to 4031.
            return CachedStrings[206] ?? Decode(206, 3973, 32);
        }
        public static string StringAt207()
        {
            return CachedStrings[207] ?? Decode(207, 4005, 27);
        }
        public static string StringAt208()
        {
            // Texts 208 to 211 alternate 26 and 21 bytes, two pairs of 47 from 4032, ending at
            // 4126.
            return CachedStrings[208] ?? Decode(208, 4032, 26);
        }
        public static string StringAt209()
        {
            return CachedStrings[209] ?? Decode(209, 4058, 21);
        }
        public static string StringAt210()
        {
            return CachedStrings[210] ?? Decode(210, 4079, 26);
        }
        public static string StringAt211()
        {
            return CachedStrings[211] ?? Decode(211, 4105, 21);
        }
        public static string StringAt212()
        {
            // Texts 212 to 219 alternate 27 and 22 bytes except text 215, which is 26 bytes, so
            // text 216 starts at 4202 + 26 = 4228.
            return CachedStrings[212] ?? Decode(212, 4126, 27);
        }
        public static string StringAt213()
        {
            return CachedStrings[213] ?? Decode(213, 4153, 22);
        }
        public static string StringAt214()
        {
            return CachedStrings[214] ?? Decode(214, 4175, 27);
        }
        public static string StringAt215()
        {
            return CachedStrings[215] ?? Decode(215, 4202, 26);
        }
        public static string StringAt216()
        {
            return CachedStrings[216] ?? Decode(216, 4228, 27);
        }
        public static string StringAt217()
        {
            return CachedStrings[217] ?? Decode(217, 4255, 22);
        }
        public static string StringAt218()
        {
            return CachedStrings[218] ?? Decode(218, 4277, 27);
        }
        public static string StringAt219()
        {
            return CachedStrings[219] ?? Decode(219, 4304, 22);
        }
        public static string StringAt220()
        {
            // Texts 220 to 227 alternate 26 and 21 bytes, pairs of 47 from 4326: 4373, 4420, 4467,
            // and 4514 for text 228.
            return CachedStrings[220] ?? Decode(220, 4326, 26);
        }
        public static string StringAt221()
        {
            return CachedStrings[221] ?? Decode(221, 4352, 21);
        }
        public static string StringAt222()
        {
            return CachedStrings[222] ?? Decode(222, 4373, 26);
        }
        public static string StringAt223()
        {
            return CachedStrings[223] ?? Decode(223, 4399, 21);
        }
        public static string StringAt224()
        {
            return CachedStrings[224] ?? Decode(224, 4420, 26);
        }
        public static string StringAt225()
        {
            return CachedStrings[225] ?? Decode(225, 4446, 21);
        }
        public static string StringAt226()
        {
            return CachedStrings[226] ?? Decode(226, 4467, 26);
        }
        public static string StringAt227()
        {
            return CachedStrings[227] ?? Decode(227, 4493, 21);
        }
        public static string StringAt228()
        {
            // Texts 228 to 231 alternate 33 and 32 bytes: 4514 + 65 = 4579 for text 230, then 4644
            // for text 232.
            return CachedStrings[228] ?? Decode(228, 4514, 33);
        }
        public static string StringAt229()
        {
            return CachedStrings[229] ?? Decode(229, 4547, 32);
        }
        public static string StringAt230()
        {
            return CachedStrings[230] ?? Decode(230, 4579, 33);
        }
        public static string StringAt231()
        {
            return CachedStrings[231] ?? Decode(231, 4612, 32);
        }
        public static string StringAt232()
        {
            // Texts 232 to 237 alternate 31 and 26 bytes, pairs of 57: 4644, 4701, 4758, and 4815
            // for text 238.
            return CachedStrings[232] ?? Decode(232, 4644, 31);
        }
        public static string StringAt233()
        {
            return CachedStrings[233] ?? Decode(233, 4675, 26);
        }
        public static string StringAt234()
        {
            return CachedStrings[234] ?? Decode(234, 4701, 31);
        }
        public static string StringAt235()
        {
            return CachedStrings[235] ?? Decode(235, 4732, 26);
        }
        public static string StringAt236()
        {
            return CachedStrings[236] ?? Decode(236, 4758, 31);
        }
        public static string StringAt237()
        {
            return CachedStrings[237] ?? Decode(237, 4789, 26);
        }
        public static string StringAt238()
        {
            // Text 238 is 34 bytes and text 239 is 29, ending at 4877.
            return CachedStrings[238] ?? Decode(238, 4815, 34);
        }
        public static string StringAt239()
        {
            return CachedStrings[239] ?? Decode(239, 4849, 29);
        }
        public static string StringAt240()
        {
            // Lengths jump here: texts 240 to 279 each take between 57 and 111 bytes, and together
            // these 40 texts fill the 3331 bytes from 4878 to 8208.
            return CachedStrings[240] ?? Decode(240, 4878, 90);
        }
        public static string StringAt241()
        {
            return CachedStrings[241] ?? Decode(241, 4968, 75);
        }
        public static string StringAt242()
        {
            // Texts 242 to 245 alternate 82 and 75 bytes: 5043, 5125, 5200 and 5282, ending at
            // 5357.
            return CachedStrings[242] ?? Decode(242, 5043, 82);
        }
        public static string StringAt243()
        {
            return CachedStrings[243] ?? Decode(243, 5125, 75);
        }
        public static string StringAt244()
        {
            return CachedStrings[244] ?? Decode(244, 5200, 82);
        }
        public static string StringAt245()
        {
            return CachedStrings[245] ?? Decode(245, 5282, 75);
        }
        public static string StringAt246()
        {
            // Texts 246 to 248 are 76 bytes each and text 249 is 77: 5357 + 3 × 76 = 5585, the
            // start of text 249.
            return CachedStrings[246] ?? Decode(246, 5357, 76);
        }
        public static string StringAt247()
        {
            return CachedStrings[247] ?? Decode(247, 5433, 76);
        }
        public static string StringAt248()
        {
            return CachedStrings[248] ?? Decode(248, 5509, 76);
        }
        public static string StringAt249()
        {
            return CachedStrings[249] ?? Decode(249, 5585, 77);
        }
        public static string StringAt250()
        {
            // Texts 250 to 254 alternate 67 and 57 bytes, so each pair spans 124 bytes: 5662,
            // 5786, 5910.
            return CachedStrings[250] ?? Decode(250, 5662, 67);
        }
        public static string StringAt251()
        {
            return CachedStrings[251] ?? Decode(251, 5729, 57);
        }
        public static string StringAt252()
        {
            return CachedStrings[252] ?? Decode(252, 5786, 67);
        }
        public static string StringAt253()
        {
            return CachedStrings[253] ?? Decode(253, 5853, 57);
        }
        public static string StringAt254()
        {
            return CachedStrings[254] ?? Decode(254, 5910, 67);
        }
        public static string StringAt255()
        {
            return CachedStrings[255] ?? Decode(255, 5977, 68);
        }
        public static string StringAt256()
        {
            return CachedStrings[256] ?? Decode(256, 6045, 79);
        }
        public static string StringAt257()
        {
            return CachedStrings[257] ?? Decode(257, 6124, 62);
        }
        public static string StringAt258()
        {
            // Text 258 is 92 bytes, 6186 to 6277, and text 259 starts at 6278.
            return CachedStrings[258] ?? Decode(258, 6186, 92);
        }
        public static string StringAt259()
        {
            return CachedStrings[259] ?? Decode(259, 6278, 89);
        }
        public static string StringAt260()
        {
            // From text 262 to 269 the even-numbered texts are 82 bytes and the odd ones 85: 6628,
            // 6713, 6795, 6880, 6962, 7047 and 7129, each the previous offset plus 82 or 85.
            return CachedStrings[260] ?? Decode(260, 6367, 82);
        }
        public static string StringAt261()
        {
            return CachedStrings[261] ?? Decode(261, 6449, 97);
        }
        public static string StringAt262()
        {
            return CachedStrings[262] ?? Decode(262, 6546, 82);
        }
        public static string StringAt263()
        {
            return CachedStrings[263] ?? Decode(263, 6628, 85);
        }
        public static string StringAt264()
        {
            return CachedStrings[264] ?? Decode(264, 6713, 82);
        }
        public static string StringAt265()
        {
            return CachedStrings[265] ?? Decode(265, 6795, 85);
        }
        public static string StringAt266()
        {
            return CachedStrings[266] ?? Decode(266, 6880, 82);
        }
        public static string StringAt267()
        {
            return CachedStrings[267] ?? Decode(267, 6962, 85);
        }
        public static string StringAt268()
        {
            return CachedStrings[268] ?? Decode(268, 7047, 82);
        }
        public static string StringAt269()
        {
            return CachedStrings[269] ?? Decode(269, 7129, 85);
        }
        public static string StringAt270()
        {
            // Texts 270 to 273 alternate 94 and 97 bytes: 7214 + 191 = 7405 for text 272 and 7405
            // + 191 = 7596 for text 274.
            return CachedStrings[270] ?? Decode(270, 7214, 94);
        }
        public static string StringAt271()
        {
            return CachedStrings[271] ?? Decode(271, 7308, 97);
        }
        public static string StringAt272()
        {
            return CachedStrings[272] ?? Decode(272, 7405, 94);
        }
        public static string StringAt273()
        {
            return CachedStrings[273] ?? Decode(273, 7499, 97);
        }
        public static string StringAt274()
        {
            return CachedStrings[274] ?? Decode(274, 7596, 99);
        }
        public static string StringAt275()
        {
            return CachedStrings[275] ?? Decode(275, 7695, 95);
        }
        public static string StringAt276()
        {
            return CachedStrings[276] ?? Decode(276, 7790, 99);
        }
        public static string StringAt277()
        {
            return CachedStrings[277] ?? Decode(277, 7889, 100);
        }
        public static string StringAt278()
        {
            // Text 278 is 111 bytes, 7989 to 8099, and text 279 is 109; only text 342 has a longer
            // range.
            return CachedStrings[278] ?? Decode(278, 7989, 111);
        }
        public static string StringAt279()
        {
            return CachedStrings[279] ?? Decode(279, 8100, 109);
        }
        public static string StringAt280()
        {
            // Lengths drop to 50 and 60 for texts 280 to 283, at 8209, 8259, 8319 and 8369.
            return CachedStrings[280] ?? Decode(280, 8209, 50);
        }
        public static string StringAt281()
        {
            return CachedStrings[281] ?? Decode(281, 8259, 60);
        }
        public static string StringAt282()
        {
            return CachedStrings[282] ?? Decode(282, 8319, 50);
        }
        public static string StringAt283()
        {
            return CachedStrings[283] ?? Decode(283, 8369, 60);
        }
        public static string StringAt284()
        {
            // Text 284 covers 8429 to 8484; 8429 + 56 = 8485 opens text 285.
            return CachedStrings[284] ?? Decode(284, 8429, 56);
        }
        public static string StringAt285()
        {
            return CachedStrings[285] ?? Decode(285, 8485, 59);
        }
        public static string StringAt286()
        {
            return CachedStrings[286] ?? Decode(286, 8544, 53);
        }
        public static string StringAt287()
        {
            return CachedStrings[287] ?? Decode(287, 8597, 56);
        }
        public static string StringAt288()
        {
            // Text 288 covers 8653 to 8715, and text 289 starts at 8716.
            return CachedStrings[288] ?? Decode(288, 8653, 63);
        }
        public static string StringAt289()
        {
            return CachedStrings[289] ?? Decode(289, 8716, 66);
        }
        public static string StringAt290()
        {
            return CachedStrings[290] ?? Decode(290, 8782, 64);
        }
        public static string StringAt291()
        {
            return CachedStrings[291] ?? Decode(291, 8846, 67);
        }
        public static string StringAt292()
        {
            // Text 292 is 50 bytes, 8913 to 8962.
            return CachedStrings[292] ?? Decode(292, 8913, 50);
        }
        public static string StringAt293()
        {
            return CachedStrings[293] ?? Decode(293, 8963, 69);
        }
        public static string StringAt294()
        {
            return CachedStrings[294] ?? Decode(294, 9032, 64);
        }
        public static string StringAt295()
        {
            return CachedStrings[295] ?? Decode(295, 9096, 65);
        }
        public static string StringAt296()
        {
            // Texts 296 to 299 alternate 97 and 98 bytes, pairs of 195: 9161, 9356, and 9551 for
            // text 300.
            return CachedStrings[296] ?? Decode(296, 9161, 97);
        }
        public static string StringAt297()
        {
            return CachedStrings[297] ?? Decode(297, 9258, 98);
        }
        public static string StringAt298()
        {
            return CachedStrings[298] ?? Decode(298, 9356, 97);
        }
        public static string StringAt299()
        {
            return CachedStrings[299] ?? Decode(299, 9453, 98);
        }
        public static string StringAt300()
        {
            return CachedStrings[300] ?? Decode(300, 9551, 99);
        }
        public static string StringAt301()
        {
            return CachedStrings[301] ?? Decode(301, 9650, 93);
        }
        public static string StringAt302()
        {
            // Text 302 is 106 bytes, 9743 to 9848.
            return CachedStrings[302] ?? Decode(302, 9743, 106);
        }
        public static string StringAt303()
        {
            return CachedStrings[303] ?? Decode(303, 9849, 93);
        }
        public static string StringAt304()
        {
            return CachedStrings[304] ?? Decode(304, 9942, 85);
        }
        public static string StringAt305()
        {
            // Texts 305 and 306 are both 79 bytes, at 10027 and 10106; text 311 has the same
            // length at 10547.
            return CachedStrings[305] ?? Decode(305, 10027, 79);
        }
        public static string StringAt306()
        {
            return CachedStrings[306] ?? Decode(306, 10106, 79);
        }
        public static string StringAt307()
        {
            return CachedStrings[307] ?? Decode(307, 10185, 83);
        }
        public static string StringAt308()
        {
            return CachedStrings[308] ?? Decode(308, 10268, 99);
        }
        public static string StringAt309()
        {
            return CachedStrings[309] ?? Decode(309, 10367, 86);
        }
        public static string StringAt310()
        {
            return CachedStrings[310] ?? Decode(310, 10453, 94);
        }
        public static string StringAt311()
        {
            return CachedStrings[311] ?? Decode(311, 10547, 79);
        }
        public static string StringAt312()
        {
            // Text 312 is 104 bytes, 10626 to 10729.
            return CachedStrings[312] ?? Decode(312, 10626, 104);
        }
        public static string StringAt313()
        {
            return CachedStrings[313] ?? Decode(313, 10730, 82);
        }
        public static string StringAt314()
        {
            return CachedStrings[314] ?? Decode(314, 10812, 77);
        }
        public static string StringAt315()
        {
            return CachedStrings[315] ?? Decode(315, 10889, 76);
        }
        public static string StringAt316()
        {
            // Text 316 covers 10965 to 11035, and 10965 + 71 = 11036 opens text 317.
            return CachedStrings[316] ?? Decode(316, 10965, 71);
        }
        public static string StringAt317()
        {
            return CachedStrings[317] ?? Decode(317, 11036, 76);
        }
        public static string StringAt318()
        {
            return CachedStrings[318] ?? Decode(318, 11112, 71);
        }
        public static string StringAt319()
        {
            return CachedStrings[319] ?? Decode(319, 11183, 69);
        }
        public static string StringAt320()
        {
            return CachedStrings[320] ?? Decode(320, 11252, 64);
        }
        public static string StringAt321()
        {
            return CachedStrings[321] ?? Decode(321, 11316, 70);
        }
        public static string StringAt322()
        {
            return CachedStrings[322] ?? Decode(322, 11386, 65);
        }
        public static string StringAt323()
        {
            return CachedStrings[323] ?? Decode(323, 11451, 64);
        }
        public static string StringAt324()
        {
            return CachedStrings[324] ?? Decode(324, 11515, 59);
        }
        public static string StringAt325()
        {
            // Text 325 covers 11574 to 11641; 11574 + 68 = 11642 opens text 326.
            return CachedStrings[325] ?? Decode(325, 11574, 68);
        }
        public static string StringAt326()
        {
            return CachedStrings[326] ?? Decode(326, 11642, 63);
        }
        public static string StringAt327()
        {
            // Text 327 is 96 bytes, 11705 to 11800.
            return CachedStrings[327] ?? Decode(327, 11705, 96);
        }
        public static string StringAt328()
        {
            return CachedStrings[328] ?? Decode(328, 11801, 85);
        }
        public static string StringAt329()
        {
            return CachedStrings[329] ?? Decode(329, 11886, 65);
        }
        public static string StringAt330()
        {
            return CachedStrings[330] ?? Decode(330, 11951, 66);
        }
        public static string StringAt331()
        {
            // Texts 331, 333, 335, 337 and 339 are all 54 bytes, each followed by a text of 65,
            // 78, 65, 75 or 75 bytes.
            return CachedStrings[331] ?? Decode(331, 12017, 54);
        }
        public static string StringAt332()
        {
            return CachedStrings[332] ?? Decode(332, 12071, 65);
        }
        public static string StringAt333()
        {
            return CachedStrings[333] ?? Decode(333, 12136, 54);
        }
        public static string StringAt334()
        {
            return CachedStrings[334] ?? Decode(334, 12190, 78);
        }
        public static string StringAt335()
        {
            return CachedStrings[335] ?? Decode(335, 12268, 54);
        }
        public static string StringAt336()
        {
            return CachedStrings[336] ?? Decode(336, 12322, 65);
        }
        public static string StringAt337()
        {
            return CachedStrings[337] ?? Decode(337, 12387, 54);
        }
        public static string StringAt338()
        {
            return CachedStrings[338] ?? Decode(338, 12441, 75);
        }
        public static string StringAt339()
        {
            return CachedStrings[339] ?? Decode(339, 12516, 54);
        }
        public static string StringAt340()
        {
            return CachedStrings[340] ?? Decode(340, 12570, 75);
        }
        public static string StringAt341()
        {
            // Texts 341 and 343 share the 84-byte length and sit on either side of text 342, at
            // 12645 and 12847.
            return CachedStrings[341] ?? Decode(341, 12645, 84);
        }
        /// <summary>
        /// The longest range in the table, 118 bytes, from 12729 to 12846. The next text starts at
        /// 12729 + 118 = 12847.
        /// </summary>
        public static string StringAt342()
        {
            return CachedStrings[342] ?? Decode(342, 12729, 118);
        }
        public static string StringAt343()
        {
            return CachedStrings[343] ?? Decode(343, 12847, 84);
        }
        public static string StringAt344()
        {
            // Text 344 is 108 bytes, 12931 to 13038; from text 345 to the end every range is
            // between 19 and 29 bytes.
            return CachedStrings[344] ?? Decode(344, 12931, 108);
        }
        public static string StringAt345()
        {
            // Texts 345 to 360 alternate 24 and 19 bytes, eight pairs of 43: 13039 + 8 × 43 =
            // 13383, where text 361 starts.
            return CachedStrings[345] ?? Decode(345, 13039, 24);
        }
        public static string StringAt346()
        {
            return CachedStrings[346] ?? Decode(346, 13063, 19);
        }
        public static string StringAt347()
        {
            return CachedStrings[347] ?? Decode(347, 13082, 24);
        }
        public static string StringAt348()
        {
            return CachedStrings[348] ?? Decode(348, 13106, 19);
        }
        public static string StringAt349()
        {
            return CachedStrings[349] ?? Decode(349, 13125, 24);
        }
        public static string StringAt350()
        {
            return CachedStrings[350] ?? Decode(350, 13149, 19);
        }
        public static string StringAt351()
        {
            return CachedStrings[351] ?? Decode(351, 13168, 24);
        }
        public static string StringAt352()
        {
            return CachedStrings[352] ?? Decode(352, 13192, 19);
        }
        public static string StringAt353()
        {
            // 13211 = 13039 + 4 × 43, so text 353 opens the fifth 24-and-19 pair.
            return CachedStrings[353] ?? Decode(353, 13211, 24);
        }
        public static string StringAt354()
        {
            return CachedStrings[354] ?? Decode(354, 13235, 19);
        }
        public static string StringAt355()
        {
            return CachedStrings[355] ?? Decode(355, 13254, 24);
        }
        public static string StringAt356()
        {
            return CachedStrings[356] ?? Decode(356, 13278, 19);
        }
        public static string StringAt357()
        {
            return CachedStrings[357] ?? Decode(357, 13297, 24);
        }
        public static string StringAt358()
        {
            return CachedStrings[358] ?? Decode(358, 13321, 19);
        }
        public static string StringAt359()
        {
            return CachedStrings[359] ?? Decode(359, 13340, 24);
        }
        public static string StringAt360()
        {
            return CachedStrings[360] ?? Decode(360, 13364, 19);
        }
        public static string StringAt361()
        {
            // Texts 361 to 366 alternate 25 and 20 bytes, pairs of 45: 13383, 13428, 13473, then
            // 13518 for text 367.
            return CachedStrings[361] ?? Decode(361, 13383, 25);
        }
        public static string StringAt362()
        {
            return CachedStrings[362] ?? Decode(362, 13408, 20);
        }
        public static string StringAt363()
        {
            return CachedStrings[363] ?? Decode(363, 13428, 25);
        }
        public static string StringAt364()
        {
            return CachedStrings[364] ?? Decode(364, 13453, 20);
        }
        public static string StringAt365()
        {
            return CachedStrings[365] ?? Decode(365, 13473, 25);
        }
        public static string StringAt366()
        {
            return CachedStrings[366] ?? Decode(366, 13498, 20);
        }
        public static string StringAt367()
        {
            // Texts 367 and 368 are 28 and 23 bytes, at 13518 and 13546, and texts 369 to 374 then
            // alternate 29 and 24, pairs of 53 from 13569 up to 13728.
            return CachedStrings[367] ?? Decode(367, 13518, 28);
        }
        public static string StringAt368()
        {
            return CachedStrings[368] ?? Decode(368, 13546, 23);
        }
        public static string StringAt369()
        {
            return CachedStrings[369] ?? Decode(369, 13569, 29);
        }
        public static string StringAt370()
        {
            return CachedStrings[370] ?? Decode(370, 13598, 24);
        }
        public static string StringAt371()
        {
            return CachedStrings[371] ?? Decode(371, 13622, 29);
        }
        public static string StringAt372()
        {
            return CachedStrings[372] ?? Decode(372, 13651, 24);
        }
        public static string StringAt373()
        {
            return CachedStrings[373] ?? Decode(373, 13675, 29);
        }
        public static string StringAt374()
        {
            return CachedStrings[374] ?? Decode(374, 13704, 24);
        }
        public static string StringAt375()
        {
            // Texts 375 to 382 alternate 25 and 20 bytes, four pairs of 45 from 13728: 13773,
            // 13818, 13863, ending at 13908 for text 383.
            return CachedStrings[375] ?? Decode(375, 13728, 25);
        }
        public static string StringAt376()
        {
            return CachedStrings[376] ?? Decode(376, 13753, 20);
        }
        public static string StringAt377()
        {
            return CachedStrings[377] ?? Decode(377, 13773, 25);
        }
        public static string StringAt378()
        {
            return CachedStrings[378] ?? Decode(378, 13798, 20);
        }
        public static string StringAt379()
        {
            return CachedStrings[379] ?? Decode(379, 13818, 25);
        }
        public static string StringAt380()
        {
            return CachedStrings[380] ?? Decode(380, 13843, 20);
        }
        public static string StringAt381()
        {
            return CachedStrings[381] ?? Decode(381, 13863, 25);
        }
        public static string StringAt382()
        {
            return CachedStrings[382] ?? Decode(382, 13888, 20);
        }
        public static string StringAt383()
        {
            // Text 383 is 26 bytes, 13908 to 13933, so text 384 starts at 13934.
            return CachedStrings[383] ?? Decode(383, 13908, 26);
        }
        /// <summary>
        /// Last entry. Its end, 13934 + 21 = 13955, is the minimum RawData length. The cache needs
        /// index 384, so it must hold at least 385 slots.
        /// </summary>
        public static string StringAt384()
        {
            // A decoded text after this one would need a StringAt385 reading from offset 13955, a
            // cache of at least 386 slots and a longer buffer; the StringAt385 further down is a
            // nameof method and does none of this.
            return CachedStrings[384] ?? Decode(384, 13934, 21);
        }
        /// <summary>
        /// Returns the literal CurrentName01: nameof is resolved when compiling, so the call reads
        /// neither RawData nor CachedStrings and works before either is assigned.
        /// </summary>
        internal static string CurrentName01() => nameof(CurrentName01);
        /// <summary>
        /// The result follows the method's own name, so renaming CurrentName03 with a refactoring
        /// tool also changes the string every caller receives.
        /// </summary>
        internal static string CurrentName03() => nameof(CurrentName03);
        internal static string CurrentName04() => nameof(CurrentName04);
        internal static string CurrentName05() => nameof(CurrentName05);
        /// <summary>
        /// Each call returns the same interned literal, so nothing is allocated per call and two
        /// results compare equal both by value and by reference.
        /// </summary>
        internal static string CurrentName06() => nameof(CurrentName06);
        internal static string CurrentName07() => nameof(CurrentName07);
        internal static string CurrentName08() => nameof(CurrentName08);
        internal static string CurrentName09() => nameof(CurrentName09);
        internal static string CurrentName10() => nameof(CurrentName10);
        internal static string CurrentName11() => nameof(CurrentName11);
        internal static string CurrentName12() => nameof(CurrentName12);
        internal static string CurrentName13() => nameof(CurrentName13);
        internal static string CurrentName14() => nameof(CurrentName14);
        internal static string CurrentName15() => nameof(CurrentName15);
        internal static string CurrentName16() => nameof(CurrentName16);
        internal static string CurrentName17() => nameof(CurrentName17);
        internal static string CurrentName18() => nameof(CurrentName18);
        internal static string CurrentName19() => nameof(CurrentName19);
        internal static string CurrentName20() => nameof(CurrentName20);
        internal static string CurrentName21() => nameof(CurrentName21);
        internal static string CurrentName22() => nameof(CurrentName22);
        /// <summary>
        /// CurrentName23 yields the 13-character string CurrentName23; every name in this run has a
        /// two-digit suffix, so all of them are 13 characters long.
        /// </summary>
        internal static string CurrentName23() => nameof(CurrentName23);
        internal static string CurrentName24() => nameof(CurrentName24);
        internal static string CurrentName25() => nameof(CurrentName25);
        internal static string CurrentName26() => nameof(CurrentName26);
        internal static string CurrentName27() => nameof(CurrentName27);
        internal static string CurrentName28() => nameof(CurrentName28);
        internal static string CurrentName29() => nameof(CurrentName29);
        internal static string CurrentName30() => nameof(CurrentName30);
        internal static string CurrentName31() => nameof(CurrentName31);
        internal static string CurrentName32() => nameof(CurrentName32);
        internal static string CurrentName33() => nameof(CurrentName33);
        internal static string CurrentName34() => nameof(CurrentName34);
        internal static string CurrentName35() => nameof(CurrentName35);
        internal static string CurrentName36() => nameof(CurrentName36);
        internal static string CurrentName37() => nameof(CurrentName37);
        internal static string CurrentName38() => nameof(CurrentName38);
        /// <summary>
        /// The string returned here is CurrentName39; it has no tie to any decoded text of this
        /// table.
        /// </summary>
        internal static string CurrentName39() => nameof(CurrentName39);
        /// <summary>
        /// Returns EighthSourceLabel. These name methods are internal and the decoding accessors
        /// public, but since the class is internal both kinds of member are visible to the same
        /// assemblies.
        /// </summary>
        internal static string EighthSourceLabel() => nameof(EighthSourceLabel);
        internal static string EighthSourcePath() => nameof(EighthSourcePath);
        internal static string Ev() => nameof(Ev);
        internal static string Ex() => nameof(Ex);
        /// <summary>
        /// FP and the rest of this block return their two-letter names exactly, two characters
        /// each.
        /// </summary>
        internal static string FP() => nameof(FP);
        internal static string FQ() => nameof(FQ);
        internal static string FR() => nameof(FR);
        internal static string FS() => nameof(FS);
        internal static string FT() => nameof(FT);
        /// <summary>
        /// FU returns FU; the string carries no namespace or class prefix, because nameof gives
        /// only the simple name.
        /// </summary>
        internal static string FU() => nameof(FU);
        internal static string FV() => nameof(FV);
        internal static string FW() => nameof(FW);
        internal static string FX() => nameof(FX);
        internal static string FY() => nameof(FY);
        internal static string FZ() => nameof(FZ);
        /// <summary>
        /// Returns FifthCaption, while FifthCaptionPath and FifthFlaggedCaption return longer
        /// names; a StartsWith check on FifthCaption would match the first two, but ordinal
        /// equality matches only one.
        /// </summary>
        internal static string FifthCaption() => nameof(FifthCaption);
        internal static string FifthCaptionPath() => nameof(FifthCaptionPath);
        internal static string FifthFlaggedCaption() => nameof(FifthFlaggedCaption);
        internal static string FifthSourceLabel() => nameof(FifthSourceLabel);
        internal static string FifthSourcePath() => nameof(FifthSourcePath);
        /// <summary>
        /// FirstCaption, FirstCaptionPath and FirstFlaggedCaption follow the same three-name
        /// pattern as the Second to Fifth caption methods, each returning its own name.
        /// </summary>
        internal static string FirstCaption() => nameof(FirstCaption);
        internal static string FirstCaptionPath() => nameof(FirstCaptionPath);
        internal static string FirstFlaggedCaption() => nameof(FirstFlaggedCaption);
        internal static string FirstSourceLabel() => nameof(FirstSourceLabel);
        internal static string FirstSourcePath() => nameof(FirstSourcePath);
        /// <summary>
        /// Fo returns Fo, two characters, like the other two-letter methods.
        /// </summary>
        internal static string Fo() => nameof(Fo);
        internal static string FourthCaption() => nameof(FourthCaption);
        internal static string FourthCaptionPath() => nameof(FourthCaptionPath);
        internal static string FourthFlaggedCaption() => nameof(FourthFlaggedCaption);
        internal static string FourthSourceLabel() => nameof(FourthSourceLabel);
        internal static string FourthSourcePath() => nameof(FourthSourcePath);
        /// <summary>
        /// Fp returns Fp while FP earlier returns FP: the two are distinct under ordinal
        /// comparison, yet a case-insensitive comparison or dictionary would treat them as one key.
        /// </summary>
        internal static string Fp() => nameof(Fp);
        internal static string Fq() => nameof(Fq);
        internal static string Fr() => nameof(Fr);
        internal static string Fs() => nameof(Fs);
        internal static string Ft() => nameof(Ft);
        internal static string Fu() => nameof(Fu);
        internal static string Fv() => nameof(Fv);
        internal static string Fw() => nameof(Fw);
        internal static string Fx() => nameof(Fx);
        internal static string Fy() => nameof(Fy);
        internal static string Fz() => nameof(Fz);
        /// <summary>
        /// GA returns GA; as with all these methods the value cannot be null or empty.
        /// </summary>
        internal static string GA() => nameof(GA);
        internal static string GB() => nameof(GB);
        /// <summary>
        /// Inside this class the simple name GC binds to this method, so code added here that needs
        /// the runtime's garbage collector class has to write System.GC.
        /// </summary>
        internal static string GC() => nameof(GC);
        internal static string GD() => nameof(GD);
        internal static string GE() => nameof(GE);
        internal static string GF() => nameof(GF);
        internal static string GG() => nameof(GG);
        internal static string GH() => nameof(GH);
        internal static string GI() => nameof(GI);
        internal static string GJ() => nameof(GJ);
        internal static string GK() => nameof(GK);
        internal static string GL() => nameof(GL);
        /// <summary>
        /// GM returns the two-letter string GM.
        /// </summary>
        internal static string GM() => nameof(GM);
        internal static string GN() => nameof(GN);
        internal static string GO() => nameof(GO);
        internal static string GP() => nameof(GP);
        internal static string GQ() => nameof(GQ);
        internal static string GR() => nameof(GR);
        internal static string GS() => nameof(GS);
        internal static string GT() => nameof(GT);
        internal static string GU() => nameof(GU);
        internal static string GV() => nameof(GV);
        internal static string GW() => nameof(GW);
        internal static string GX() => nameof(GX);
        internal static string GY() => nameof(GY);
        internal static string GZ() => nameof(GZ);
        /// <summary>
        /// Ga differs from GA only in case; both return two-character strings.
        /// </summary>
        internal static string Ga() => nameof(Ga);
        internal static string Gb() => nameof(Gb);
        internal static string Gc() => nameof(Gc);
        internal static string Gd() => nameof(Gd);
        internal static string Ge() => nameof(Ge);
        internal static string Gf() => nameof(Gf);
        internal static string Gg() => nameof(Gg);
        internal static string Gh() => nameof(Gh);
        internal static string Gi() => nameof(Gi);
        internal static string Gj() => nameof(Gj);
        internal static string Gk() => nameof(Gk);
        internal static string Gl() => nameof(Gl);
        internal static string Gm() => nameof(Gm);
        internal static string Gn() => nameof(Gn);
        /// <summary>
        /// Go returns Go, with the capital G kept as written.
        /// </summary>
        internal static string Go() => nameof(Go);
        internal static string Gp() => nameof(Gp);
        internal static string Gq() => nameof(Gq);
        internal static string Gr() => nameof(Gr);
        internal static string Gs() => nameof(Gs);
        internal static string Gt() => nameof(Gt);
        internal static string Gu() => nameof(Gu);
        internal static string Gv() => nameof(Gv);
        internal static string Gw() => nameof(Gw);
        internal static string Gx() => nameof(Gx);
        internal static string Gy() => nameof(Gy);
        internal static string Gz() => nameof(Gz);
        /// <summary>
        /// HA returns HA; no cache slot or byte range is involved.
        /// </summary>
        internal static string HA() => nameof(HA);
        internal static string HB() => nameof(HB);
        internal static string HC() => nameof(HC);
        internal static string HD() => nameof(HD);
        internal static string HE() => nameof(HE);
        internal static string HF() => nameof(HF);
        internal static string HG() => nameof(HG);
        internal static string HH() => nameof(HH);
        internal static string HI() => nameof(HI);
        internal static string HJ() => nameof(HJ);
        internal static string HK() => nameof(HK);
        internal static string HL() => nameof(HL);
        internal static string HM() => nameof(HM);
        internal static string HN() => nameof(HN);
        internal static string HO() => nameof(HO);
        internal static string HP() => nameof(HP);
        internal static string HQ() => nameof(HQ);
        internal static string HR() => nameof(HR);
        internal static string HS() => nameof(HS);
        internal static string HT() => nameof(HT);
        internal static string HU() => nameof(HU);
        internal static string HV() => nameof(HV);
        internal static string HW() => nameof(HW);
        internal static string HX() => nameof(HX);
        internal static string HY() => nameof(HY);
        internal static string HZ() => nameof(HZ);
        /// <summary>
        /// Ha returns Ha, a different ordinal string from HA above.
        /// </summary>
        internal static string Ha() => nameof(Ha);
        internal static string Hb() => nameof(Hb);
        internal static string Hc() => nameof(Hc);
        internal static string Hd() => nameof(Hd);
        internal static string He() => nameof(He);
        internal static string Hf() => nameof(Hf);
        internal static string Hg() => nameof(Hg);
        internal static string Hh() => nameof(Hh);
        internal static string Hi() => nameof(Hi);
        internal static string Hj() => nameof(Hj);
        internal static string Hk() => nameof(Hk);
        internal static string Hl() => nameof(Hl);
        internal static string Hm() => nameof(Hm);
        internal static string Hn() => nameof(Hn);
        internal static string Ho() => nameof(Ho);
        internal static string Hp() => nameof(Hp);
        internal static string Hq() => nameof(Hq);
        internal static string Hr() => nameof(Hr);
        internal static string Hs() => nameof(Hs);
        internal static string Ht() => nameof(Ht);
        internal static string Hu() => nameof(Hu);
        internal static string Hv() => nameof(Hv);
        internal static string Hw() => nameof(Hw);
        internal static string Hx() => nameof(Hx);
        internal static string Hy() => nameof(Hy);
        internal static string Hz() => nameof(Hz);
        /// <summary>
        /// IA returns IA.
        /// </summary>
        internal static string IA() => nameof(IA);
        internal static string IB() => nameof(IB);
        internal static string IC() => nameof(IC);
        /// <summary>
        /// ID returns the two capital letters ID; the lower-case id further down returns id, a
        /// separate ordinal string.
        /// </summary>
        internal static string ID() => nameof(ID);
        internal static string IE() => nameof(IE);
        /// <summary>
        /// IF is an ordinary identifier because C# keywords are lower case; only the lower-case
        /// keyword spellings further down need the @ prefix.
        /// </summary>
        internal static string IF() => nameof(IF);
        internal static string IG() => nameof(IG);
        internal static string IH() => nameof(IH);
        internal static string II() => nameof(II);
        internal static string IJ() => nameof(IJ);
        internal static string IK() => nameof(IK);
        internal static string IL() => nameof(IL);
        internal static string IM() => nameof(IM);
        internal static string IN() => nameof(IN);
        internal static string IO() => nameof(IO);
        internal static string IP() => nameof(IP);
        internal static string IQ() => nameof(IQ);
        internal static string IR() => nameof(IR);
        internal static string IS() => nameof(IS);
        internal static string IT() => nameof(IT);
        internal static string IU() => nameof(IU);
        internal static string IV() => nameof(IV);
        internal static string IW() => nameof(IW);
        internal static string IX() => nameof(IX);
        internal static string IY() => nameof(IY);
        internal static string IZ() => nameof(IZ);
        internal static string Ia() => nameof(Ia);
        internal static string Ib() => nameof(Ib);
        internal static string Ic() => nameof(Ic);
        /// <summary>
        /// Id returns Id, which differs in case from both ID and id.
        /// </summary>
        internal static string Id() => nameof(Id);
        internal static string Ie() => nameof(Ie);
        internal static string If() => nameof(If);
        internal static string Ig() => nameof(Ig);
        internal static string Ih() => nameof(Ih);
        internal static string Ii() => nameof(Ii);
        internal static string Ij() => nameof(Ij);
        internal static string Ik() => nameof(Ik);
        internal static string Il() => nameof(Il);
        internal static string Im() => nameof(Im);
        internal static string In() => nameof(In);
        internal static string Io() => nameof(Io);
        internal static string Ip() => nameof(Ip);
        internal static string Iq() => nameof(Iq);
        internal static string Ir() => nameof(Ir);
        internal static string Is() => nameof(Is);
        internal static string It() => nameof(It);
        internal static string Iu() => nameof(Iu);
        internal static string Iv() => nameof(Iv);
        internal static string Iw() => nameof(Iw);
        internal static string Ix() => nameof(Ix);
        internal static string Iy() => nameof(Iy);
        internal static string Iz() => nameof(Iz);
        /// <summary>
        /// JA returns JA.
        /// </summary>
        internal static string JA() => nameof(JA);
        internal static string JB() => nameof(JB);
        internal static string JC() => nameof(JC);
        internal static string JD() => nameof(JD);
        internal static string JE() => nameof(JE);
        internal static string JF() => nameof(JF);
        internal static string JG() => nameof(JG);
        internal static string JH() => nameof(JH);
        internal static string JI() => nameof(JI);
        internal static string JJ() => nameof(JJ);
        internal static string JK() => nameof(JK);
        internal static string JL() => nameof(JL);
        internal static string JM() => nameof(JM);
        internal static string JN() => nameof(JN);
        internal static string JO() => nameof(JO);
        internal static string JP() => nameof(JP);
        internal static string JQ() => nameof(JQ);
        internal static string JR() => nameof(JR);
        internal static string JS() => nameof(JS);
        internal static string JT() => nameof(JT);
        internal static string JU() => nameof(JU);
        internal static string JV() => nameof(JV);
        internal static string JW() => nameof(JW);
        internal static string JX() => nameof(JX);
        internal static string JY() => nameof(JY);
        internal static string JZ() => nameof(JZ);
        /// <summary>
        /// Ja returns Ja.
        /// </summary>
        internal static string Ja() => nameof(Ja);
        internal static string Jb() => nameof(Jb);
        internal static string Jc() => nameof(Jc);
        internal static string Jd() => nameof(Jd);
        internal static string Je() => nameof(Je);
        internal static string Jf() => nameof(Jf);
        internal static string Jg() => nameof(Jg);
        internal static string Jh() => nameof(Jh);
        internal static string Ji() => nameof(Ji);
        internal static string Jj() => nameof(Jj);
        internal static string Jk() => nameof(Jk);
        internal static string Jl() => nameof(Jl);
        internal static string Jm() => nameof(Jm);
        internal static string Jn() => nameof(Jn);
        internal static string Jo() => nameof(Jo);
        internal static string Jp() => nameof(Jp);
        internal static string Jq() => nameof(Jq);
        internal static string Jr() => nameof(Jr);
        internal static string Js() => nameof(Js);
        internal static string Jt() => nameof(Jt);
        internal static string Ju() => nameof(Ju);
        internal static string Jv() => nameof(Jv);
        internal static string Jw() => nameof(Jw);
        internal static string Jx() => nameof(Jx);
        internal static string Jy() => nameof(Jy);
        internal static string Jz() => nameof(Jz);
        /// <summary>
        /// KA returns KA; the call does not depend on RawData or the cache being set.
        /// </summary>
        internal static string KA() => nameof(KA);
        internal static string KB() => nameof(KB);
        internal static string KC() => nameof(KC);
        internal static string KD() => nameof(KD);
        internal static string KE() => nameof(KE);
        internal static string KF() => nameof(KF);
        internal static string KG() => nameof(KG);
        internal static string KH() => nameof(KH);
        internal static string KI() => nameof(KI);
        internal static string KJ() => nameof(KJ);
        internal static string KK() => nameof(KK);
        internal static string KL() => nameof(KL);
        internal static string KM() => nameof(KM);
        internal static string KN() => nameof(KN);
        internal static string KO() => nameof(KO);
        internal static string KP() => nameof(KP);
        internal static string KQ() => nameof(KQ);
        internal static string KR() => nameof(KR);
        internal static string KS() => nameof(KS);
        internal static string KT() => nameof(KT);
        internal static string KU() => nameof(KU);
        internal static string KV() => nameof(KV);
        internal static string KW() => nameof(KW);
        internal static string KX() => nameof(KX);
        internal static string KY() => nameof(KY);
        internal static string KZ() => nameof(KZ);
        /// <summary>
        /// Ka returns Ka.
        /// </summary>
        internal static string Ka() => nameof(Ka);
        internal static string Kb() => nameof(Kb);
        internal static string Kc() => nameof(Kc);
        internal static string Kd() => nameof(Kd);
        internal static string Ke() => nameof(Ke);
        internal static string Kf() => nameof(Kf);
        internal static string Kg() => nameof(Kg);
        internal static string Kh() => nameof(Kh);
        internal static string Ki() => nameof(Ki);
        internal static string Kj() => nameof(Kj);
        internal static string Kk() => nameof(Kk);
        internal static string Kl() => nameof(Kl);
        internal static string Km() => nameof(Km);
        internal static string Kn() => nameof(Kn);
        internal static string Ko() => nameof(Ko);
        internal static string Kp() => nameof(Kp);
        internal static string Kq() => nameof(Kq);
        internal static string Kr() => nameof(Kr);
        internal static string Ks() => nameof(Ks);
        internal static string Kt() => nameof(Kt);
        internal static string Ku() => nameof(Ku);
        internal static string Kv() => nameof(Kv);
        internal static string Kw() => nameof(Kw);
        internal static string Kx() => nameof(Kx);
        internal static string Ky() => nameof(Ky);
        internal static string Kz() => nameof(Kz);
        /// <summary>
        /// LA returns LA.
        /// </summary>
        internal static string LA() => nameof(LA);
        internal static string LB() => nameof(LB);
        internal static string LC() => nameof(LC);
        internal static string LD() => nameof(LD);
        internal static string LE() => nameof(LE);
        internal static string LF() => nameof(LF);
        internal static string LG() => nameof(LG);
        internal static string LH() => nameof(LH);
        internal static string LI() => nameof(LI);
        internal static string LJ() => nameof(LJ);
        internal static string LK() => nameof(LK);
        internal static string LL() => nameof(LL);
        internal static string LM() => nameof(LM);
        internal static string LN() => nameof(LN);
        internal static string LO() => nameof(LO);
        internal static string LP() => nameof(LP);
        internal static string LQ() => nameof(LQ);
        internal static string LR() => nameof(LR);
        internal static string LS() => nameof(LS);
        internal static string LT() => nameof(LT);
        internal static string LU() => nameof(LU);
        internal static string LV() => nameof(LV);
        internal static string LW() => nameof(LW);
        internal static string LX() => nameof(LX);
        internal static string LY() => nameof(LY);
        internal static string LZ() => nameof(LZ);
        internal static string La() => nameof(La);
        internal static string Lb() => nameof(Lb);
        internal static string Lc() => nameof(Lc);
        internal static string Ld() => nameof(Ld);
        internal static string Le() => nameof(Le);
        /// <summary>
        /// Returns LegacyName01. It and CurrentName01 are separate methods with separate strings,
        /// and nothing in this class maps one onto the other.
        /// </summary>
        internal static string LegacyName01() => nameof(LegacyName01);
        internal static string LegacyName03() => nameof(LegacyName03);
        internal static string LegacyName04() => nameof(LegacyName04);
        internal static string LegacyName05() => nameof(LegacyName05);
        internal static string LegacyName06() => nameof(LegacyName06);
        internal static string LegacyName07() => nameof(LegacyName07);
        internal static string LegacyName08() => nameof(LegacyName08);
        internal static string LegacyName09() => nameof(LegacyName09);
        internal static string LegacyName10() => nameof(LegacyName10);
        internal static string LegacyName11() => nameof(LegacyName11);
        internal static string LegacyName12() => nameof(LegacyName12);
        /// <summary>
        /// Returns LegacyName14; the numeric suffix is part of the literal, so each LegacyName
        /// method yields a distinct 12-character string.
        /// </summary>
        internal static string LegacyName14() => nameof(LegacyName14);
        internal static string LegacyName15() => nameof(LegacyName15);
        internal static string LegacyName16() => nameof(LegacyName16);
        internal static string LegacyName17() => nameof(LegacyName17);
        internal static string LegacyName18() => nameof(LegacyName18);
        internal static string LegacyName19() => nameof(LegacyName19);
        internal static string LegacyName20() => nameof(LegacyName20);
        internal static string LegacyName21() => nameof(LegacyName21);
        internal static string LegacyName22() => nameof(LegacyName22);
        internal static string LegacyName23() => nameof(LegacyName23);
        internal static string LegacyName24() => nameof(LegacyName24);
        internal static string LegacyName25() => nameof(LegacyName25);
        internal static string LegacyName26() => nameof(LegacyName26);
        internal static string LegacyName27() => nameof(LegacyName27);
        internal static string LegacyName28() => nameof(LegacyName28);
        internal static string LegacyName29() => nameof(LegacyName29);
        internal static string LegacyName30() => nameof(LegacyName30);
        internal static string LegacyName31() => nameof(LegacyName31);
        internal static string LegacyName32() => nameof(LegacyName32);
        internal static string LegacyName33() => nameof(LegacyName33);
        internal static string LegacyName34() => nameof(LegacyName34);
        internal static string LegacyName35() => nameof(LegacyName35);
        internal static string LegacyName36() => nameof(LegacyName36);
        internal static string LegacyName38() => nameof(LegacyName38);
        internal static string LegacyName39() => nameof(LegacyName39);
        /// <summary>
        /// Lf returns Lf.
        /// </summary>
        internal static string Lf() => nameof(Lf);
        internal static string Lg() => nameof(Lg);
        internal static string Lh() => nameof(Lh);
        internal static string Li() => nameof(Li);
        internal static string Lj() => nameof(Lj);
        internal static string Lk() => nameof(Lk);
        internal static string Ll() => nameof(Ll);
        internal static string Lm() => nameof(Lm);
        internal static string Ln() => nameof(Ln);
        internal static string Lo() => nameof(Lo);
        internal static string Lp() => nameof(Lp);
        internal static string Lq() => nameof(Lq);
        internal static string Lr() => nameof(Lr);
        internal static string Ls() => nameof(Ls);
        internal static string Lt() => nameof(Lt);
        internal static string Lu() => nameof(Lu);
        internal static string Lv() => nameof(Lv);
        internal static string Lw() => nameof(Lw);
        internal static string Lx() => nameof(Lx);
        internal static string Ly() => nameof(Ly);
        internal static string Lz() => nameof(Lz);
        /// <summary>
        /// MA returns MA.
        /// </summary>
        internal static string MA() => nameof(MA);
        internal static string MB() => nameof(MB);
        internal static string MC() => nameof(MC);
        internal static string MD() => nameof(MD);
        internal static string ME() => nameof(ME);
        internal static string MF() => nameof(MF);
        internal static string MG() => nameof(MG);
        internal static string MH() => nameof(MH);
        internal static string MI() => nameof(MI);
        /// <summary>
        /// MM returns MM through nameof, while Mm just below sends its name through NameGuid, so
        /// these two methods, whose names differ only in case, also differ in how their result is
        /// made.
        /// </summary>
        internal static string MM() => nameof(MM);
        internal static string Ma() => nameof(Ma);
        internal static string Mb() => nameof(Mb);
        internal static string Mc() => nameof(Mc);
        internal static string Md() => nameof(Md);
        internal static string Me() => nameof(Me);
        internal static string Mf() => nameof(Mf);
        internal static string Mg() => nameof(Mg);
        internal static string Mh() => nameof(Mh);
        internal static string Mi() => nameof(Mi);
        /// <summary>
        /// Passes the literal Mm to NameGuid and returns its result, so the value is whatever
        /// NameGuid makes of the name rather than the bare name its neighbours return.
        /// </summary>
        internal static string Mm() => NameGuid(nameof(Mm));
        /// <summary>
        /// NK returns NK.
        /// </summary>
        internal static string NK() => nameof(NK);
        internal static string NL() => nameof(NL);
        internal static string NM() => nameof(NM);
        /// <summary>
        /// Returns NinthSourceLabel; each of the First to Tenth source methods comes as a Label and
        /// Path pair, and these two lines form the ninth pair.
        /// </summary>
        internal static string NinthSourceLabel() => nameof(NinthSourceLabel);
        internal static string NinthSourcePath() => nameof(NinthSourcePath);
        internal static string Nk() => nameof(Nk);
        internal static string Nl() => nameof(Nl);
        internal static string Nm() => nameof(Nm);
        /// <summary>
        /// SecondCaption, SecondCaptionPath and SecondFlaggedCaption each return their own name,
        /// like the other caption triples.
        /// </summary>
        internal static string SecondCaption() => nameof(SecondCaption);
        internal static string SecondCaptionPath() => nameof(SecondCaptionPath);
        internal static string SecondFlaggedCaption() => nameof(SecondFlaggedCaption);
        internal static string SecondSourceLabel() => nameof(SecondSourceLabel);
        internal static string SecondSourcePath() => nameof(SecondSourcePath);
        internal static string SeventhSourceLabel() => nameof(SeventhSourceLabel);
        internal static string SeventhSourcePath() => nameof(SeventhSourcePath);
        internal static string SixthSourceLabel() => nameof(SixthSourceLabel);
        internal static string SixthSourcePath() => nameof(SixthSourcePath);
        /// <summary>
        /// Shares the StringAt prefix with the decoding accessors yet returns the literal
        /// StringAt1272; it reads no cache slot, so its number is not limited by the 385 slots the
        /// decoding accessors need.
        /// </summary>
        internal static string StringAt1272() => nameof(StringAt1272);
        /// <summary>
        /// Passes its own name to NameGuid as Mm does, so it is the only StringAt method that calls
        /// NameGuid, and its value is not the bare name.
        /// </summary>
        internal static string StringAt1273() => NameGuid(nameof(StringAt1273));
        internal static string StringAt1275() => nameof(StringAt1275);
        internal static string StringAt1276() => nameof(StringAt1276);
        internal static string StringAt1277() => nameof(StringAt1277);
        internal static string StringAt1278() => nameof(StringAt1278);
        internal static string StringAt1279() => nameof(StringAt1279);
        internal static string StringAt1280() => nameof(StringAt1280);
        internal static string StringAt1281() => nameof(StringAt1281);
        internal static string StringAt1282() => nameof(StringAt1282);
        internal static string StringAt1283() => nameof(StringAt1283);
        internal static string StringAt1284() => nameof(StringAt1284);
        /// <summary>
        /// StringAt1366 returns StringAt1366, a 12-character string.
        /// </summary>
        internal static string StringAt1366() => nameof(StringAt1366);
        internal static string StringAt1367() => nameof(StringAt1367);
        internal static string StringAt1368() => nameof(StringAt1368);
        internal static string StringAt1369() => nameof(StringAt1369);
        internal static string StringAt1370() => nameof(StringAt1370);
        internal static string StringAt1371() => nameof(StringAt1371);
        /// <summary>
        /// StringAt1416 returns its own name like the rest of this run.
        /// </summary>
        internal static string StringAt1416() => nameof(StringAt1416);
        internal static string StringAt1417() => nameof(StringAt1417);
        internal static string StringAt1418() => nameof(StringAt1418);
        internal static string StringAt1419() => nameof(StringAt1419);
        internal static string StringAt1420() => nameof(StringAt1420);
        internal static string StringAt1421() => nameof(StringAt1421);
        internal static string StringAt1422() => nameof(StringAt1422);
        /// <summary>
        /// The first StringAt method past 384 is a nameof method: StringAt385 returns the text
        /// StringAt385, not bytes from RawData at 13955, so a short buffer or a small cache does
        /// not affect it.
        /// </summary>
        internal static string StringAt385() => nameof(StringAt385);
        internal static string StringAt386() => nameof(StringAt386);
        internal static string StringAt387() => nameof(StringAt387);
        internal static string StringAt388() => nameof(StringAt388);
        internal static string StringAt389() => nameof(StringAt389);
        internal static string StringAt390() => nameof(StringAt390);
        internal static string StringAt391() => nameof(StringAt391);
        internal static string StringAt392() => nameof(StringAt392);
        internal static string StringAt393() => nameof(StringAt393);
        internal static string StringAt394() => nameof(StringAt394);
        internal static string StringAt395() => nameof(StringAt395);
        internal static string StringAt396() => nameof(StringAt396);
        internal static string StringAt397() => nameof(StringAt397);
        internal static string StringAt398() => nameof(StringAt398);
        internal static string StringAt399() => nameof(StringAt399);
        internal static string StringAt400() => nameof(StringAt400);
        internal static string StringAt401() => nameof(StringAt401);
        internal static string StringAt402() => nameof(StringAt402);
        internal static string StringAt403() => nameof(StringAt403);
        internal static string StringAt404() => nameof(StringAt404);
        internal static string StringAt405() => nameof(StringAt405);
        /// <summary>
        /// Because the result is the method name, StringAt406 returns an 11-character string no
        /// matter what the decoded texts hold.
        /// </summary>
        internal static string StringAt406() => nameof(StringAt406);
        internal static string StringAt407() => nameof(StringAt407);
        internal static string StringAt408() => nameof(StringAt408);
        internal static string StringAt409() => nameof(StringAt409);
        internal static string StringAt410() => nameof(StringAt410);
        internal static string StringAt411() => nameof(StringAt411);
        internal static string StringAt412() => nameof(StringAt412);
        internal static string StringAt413() => nameof(StringAt413);
        internal static string StringAt414() => nameof(StringAt414);
        internal static string StringAt415() => nameof(StringAt415);
        internal static string StringAt416() => nameof(StringAt416);
        internal static string StringAt417() => nameof(StringAt417);
        internal static string StringAt418() => nameof(StringAt418);
        internal static string StringAt419() => nameof(StringAt419);
        internal static string StringAt420() => nameof(StringAt420);
        internal static string StringAt421() => nameof(StringAt421);
        internal static string StringAt422() => nameof(StringAt422);
        internal static string StringAt423() => nameof(StringAt423);
        internal static string StringAt424() => nameof(StringAt424);
        internal static string StringAt425() => nameof(StringAt425);
        internal static string StringAt426() => nameof(StringAt426);
        internal static string StringAt427() => nameof(StringAt427);
        internal static string StringAt428() => nameof(StringAt428);
        internal static string StringAt429() => nameof(StringAt429);
        internal static string StringAt430() => nameof(StringAt430);
        /// <summary>
        /// Returns StringAt431; no class or namespace prefix appears in the result.
        /// </summary>
        internal static string StringAt431() => nameof(StringAt431);
        internal static string StringAt432() => nameof(StringAt432);
        internal static string StringAt433() => nameof(StringAt433);
        internal static string StringAt434() => nameof(StringAt434);
        internal static string StringAt435() => nameof(StringAt435);
        internal static string StringAt436() => nameof(StringAt436);
        internal static string StringAt437() => nameof(StringAt437);
        internal static string StringAt438() => nameof(StringAt438);
        internal static string StringAt439() => nameof(StringAt439);
        internal static string StringAt440() => nameof(StringAt440);
        internal static string StringAt441() => nameof(StringAt441);
        internal static string StringAt442() => nameof(StringAt442);
        internal static string StringAt443() => nameof(StringAt443);
        internal static string StringAt444() => nameof(StringAt444);
        internal static string StringAt445() => nameof(StringAt445);
        internal static string StringAt446() => nameof(StringAt446);
        internal static string StringAt447() => nameof(StringAt447);
        internal static string StringAt448() => nameof(StringAt448);
        internal static string StringAt449() => nameof(StringAt449);
        internal static string StringAt450() => nameof(StringAt450);
        internal static string StringAt451() => nameof(StringAt451);
        internal static string StringAt452() => nameof(StringAt452);
        internal static string StringAt453() => nameof(StringAt453);
        internal static string StringAt454() => nameof(StringAt454);
        internal static string StringAt455() => nameof(StringAt455);
        /// <summary>
        /// The body loads a constant string, so repeated calls need no caching of the kind the
        /// decoding accessors use.
        /// </summary>
        internal static string StringAt456() => nameof(StringAt456);
        internal static string StringAt457() => nameof(StringAt457);
        internal static string StringAt458() => nameof(StringAt458);
        internal static string StringAt459() => nameof(StringAt459);
        internal static string StringAt460() => nameof(StringAt460);
        internal static string StringAt461() => nameof(StringAt461);
        internal static string StringAt462() => nameof(StringAt462);
        internal static string StringAt463() => nameof(StringAt463);
        internal static string StringAt464() => nameof(StringAt464);
        internal static string StringAt465() => nameof(StringAt465);
        internal static string StringAt466() => nameof(StringAt466);
        internal static string StringAt467() => nameof(StringAt467);
        internal static string StringAt468() => nameof(StringAt468);
        internal static string StringAt469() => nameof(StringAt469);
        internal static string StringAt470() => nameof(StringAt470);
        internal static string StringAt471() => nameof(StringAt471);
        internal static string StringAt472() => nameof(StringAt472);
        internal static string StringAt473() => nameof(StringAt473);
        internal static string StringAt474() => nameof(StringAt474);
        internal static string StringAt475() => nameof(StringAt475);
        internal static string StringAt476() => nameof(StringAt476);
        internal static string StringAt477() => nameof(StringAt477);
        internal static string StringAt478() => nameof(StringAt478);
        internal static string StringAt479() => nameof(StringAt479);
        internal static string StringAt480() => nameof(StringAt480);
        /// <summary>
        /// StringAt481 returns StringAt481.
        /// </summary>
        internal static string StringAt481() => nameof(StringAt481);
        internal static string StringAt482() => nameof(StringAt482);
        internal static string StringAt483() => nameof(StringAt483);
        internal static string StringAt484() => nameof(StringAt484);
        internal static string StringAt485() => nameof(StringAt485);
        internal static string StringAt486() => nameof(StringAt486);
        internal static string StringAt487() => nameof(StringAt487);
        internal static string StringAt488() => nameof(StringAt488);
        internal static string StringAt489() => nameof(StringAt489);
        internal static string StringAt490() => nameof(StringAt490);
        internal static string StringAt491() => nameof(StringAt491);
        internal static string StringAt492() => nameof(StringAt492);
        internal static string StringAt493() => nameof(StringAt493);
        internal static string StringAt494() => nameof(StringAt494);
        internal static string StringAt495() => nameof(StringAt495);
        internal static string StringAt496() => nameof(StringAt496);
        internal static string StringAt497() => nameof(StringAt497);
        internal static string StringAt498() => nameof(StringAt498);
        /// <summary>
        /// StringAt499 returns StringAt499.
        /// </summary>
        internal static string StringAt499() => nameof(StringAt499);
        internal static string StringAt500() => nameof(StringAt500);
        internal static string StringAt501() => nameof(StringAt501);
        internal static string StringAt502() => nameof(StringAt502);
        internal static string StringAt503() => nameof(StringAt503);
        internal static string StringAt504() => nameof(StringAt504);
        internal static string StringAt505() => nameof(StringAt505);
        internal static string StringAt506() => nameof(StringAt506);
        internal static string StringAt507() => nameof(StringAt507);
        internal static string StringAt508() => nameof(StringAt508);
        internal static string StringAt509() => nameof(StringAt509);
        internal static string StringAt510() => nameof(StringAt510);
        internal static string StringAt511() => nameof(StringAt511);
        internal static string StringAt512() => nameof(StringAt512);
        internal static string StringAt513() => nameof(StringAt513);
        internal static string StringAt514() => nameof(StringAt514);
        internal static string StringAt515() => nameof(StringAt515);
        internal static string StringAt516() => nameof(StringAt516);
        internal static string StringAt517() => nameof(StringAt517);
        internal static string StringAt518() => nameof(StringAt518);
        internal static string StringAt519() => nameof(StringAt519);
        internal static string StringAt520() => nameof(StringAt520);
        internal static string StringAt521() => nameof(StringAt521);
        internal static string StringAt522() => nameof(StringAt522);
        internal static string StringAt523() => nameof(StringAt523);
        internal static string StringAt524() => nameof(StringAt524);
        /// <summary>
        /// Like every nameof method in this run, the string returned here is never null or empty,
        /// unlike the zero-length decoded text 60.
        /// </summary>
        internal static string StringAt525() => nameof(StringAt525);
        /// <summary>
        /// Returns TenthSourceLabel, the Label half of the tenth source pair; TenthSourcePath
        /// follows.
        /// </summary>
        internal static string TenthSourceLabel() => nameof(TenthSourceLabel);
        internal static string TenthSourcePath() => nameof(TenthSourcePath);
        /// <summary>
        /// ThirdCaption opens the third caption triple, each member returning its own name.
        /// </summary>
        internal static string ThirdCaption() => nameof(ThirdCaption);
        internal static string ThirdCaptionPath() => nameof(ThirdCaptionPath);
        internal static string ThirdFlaggedCaption() => nameof(ThirdFlaggedCaption);
        internal static string ThirdSourceLabel() => nameof(ThirdSourceLabel);
        internal static string ThirdSourcePath() => nameof(ThirdSourcePath);
        /// <summary>
        /// eA returns eA; the case of each letter is kept as written, so eA and ea on a later line
        /// are distinct ordinal strings.
        /// </summary>
        internal static string eA() => nameof(eA);
        internal static string eB() => nameof(eB);
        internal static string eF() => nameof(eF);
        internal static string eG() => nameof(eG);
        internal static string eH() => nameof(eH);
        internal static string eI() => nameof(eI);
        internal static string eJ() => nameof(eJ);
        internal static string eK() => nameof(eK);
        internal static string eM() => nameof(eM);
        internal static string eN() => nameof(eN);
        internal static string eO() => nameof(eO);
        /// <summary>
        /// ea returns ea.
        /// </summary>
        internal static string ea() => nameof(ea);
        internal static string eb() => nameof(eb);
        internal static string ef() => nameof(ef);
        internal static string eg() => nameof(eg);
        internal static string eh() => nameof(eh);
        internal static string ei() => nameof(ei);
        internal static string ej() => nameof(ej);
        internal static string ek() => nameof(ek);
        internal static string em() => nameof(em);
        internal static string en() => nameof(en);
        internal static string eo() => nameof(eo);
        /// <summary>
        /// fA returns fA.
        /// </summary>
        internal static string fA() => nameof(fA);
        internal static string fB() => nameof(fB);
        internal static string fC() => nameof(fC);
        internal static string fD() => nameof(fD);
        internal static string fE() => nameof(fE);
        internal static string fF() => nameof(fF);
        internal static string fG() => nameof(fG);
        internal static string fH() => nameof(fH);
        internal static string fI() => nameof(fI);
        internal static string fJ() => nameof(fJ);
        internal static string fK() => nameof(fK);
        internal static string fL() => nameof(fL);
        internal static string fM() => nameof(fM);
        internal static string fN() => nameof(fN);
        internal static string fO() => nameof(fO);
        internal static string fP() => nameof(fP);
        internal static string fQ() => nameof(fQ);
        internal static string fR() => nameof(fR);
        internal static string fS() => nameof(fS);
        internal static string fT() => nameof(fT);
        internal static string fU() => nameof(fU);
        internal static string fV() => nameof(fV);
        internal static string fW() => nameof(fW);
        internal static string fX() => nameof(fX);
        internal static string fY() => nameof(fY);
        internal static string fZ() => nameof(fZ);
        /// <summary>
        /// fa returns fa.
        /// </summary>
        internal static string fa() => nameof(fa);
        internal static string fb() => nameof(fb);
        internal static string fc() => nameof(fc);
        internal static string fd() => nameof(fd);
        internal static string fe() => nameof(fe);
        internal static string ff() => nameof(ff);
        internal static string fg() => nameof(fg);
        internal static string fh() => nameof(fh);
        internal static string fi() => nameof(fi);
        internal static string fj() => nameof(fj);
        internal static string fk() => nameof(fk);
        internal static string fl() => nameof(fl);
        internal static string fm() => nameof(fm);
        internal static string fn() => nameof(fn);
        internal static string fo() => nameof(fo);
        internal static string fp() => nameof(fp);
        internal static string fq() => nameof(fq);
        internal static string fr() => nameof(fr);
        internal static string fs() => nameof(fs);
        internal static string ft() => nameof(ft);
        internal static string fu() => nameof(fu);
        internal static string fv() => nameof(fv);
        internal static string fw() => nameof(fw);
        internal static string fx() => nameof(fx);
        internal static string fy() => nameof(fy);
        internal static string fz() => nameof(fz);
        /// <summary>
        /// gA returns gA.
        /// </summary>
        internal static string gA() => nameof(gA);
        internal static string gB() => nameof(gB);
        internal static string gC() => nameof(gC);
        internal static string gD() => nameof(gD);
        internal static string gE() => nameof(gE);
        internal static string gF() => nameof(gF);
        internal static string gG() => nameof(gG);
        internal static string gH() => nameof(gH);
        internal static string gI() => nameof(gI);
        internal static string gJ() => nameof(gJ);
        internal static string gK() => nameof(gK);
        internal static string gL() => nameof(gL);
        internal static string gM() => nameof(gM);
        internal static string gN() => nameof(gN);
        internal static string gO() => nameof(gO);
        internal static string gP() => nameof(gP);
        internal static string gQ() => nameof(gQ);
        internal static string gR() => nameof(gR);
        internal static string gS() => nameof(gS);
        internal static string gT() => nameof(gT);
        internal static string gU() => nameof(gU);
        internal static string gV() => nameof(gV);
        internal static string gW() => nameof(gW);
        internal static string gX() => nameof(gX);
        internal static string gY() => nameof(gY);
        internal static string gZ() => nameof(gZ);
        /// <summary>
        /// ga returns ga.
        /// </summary>
        internal static string ga() => nameof(ga);
        internal static string gb() => nameof(gb);
        internal static string gc() => nameof(gc);
        internal static string gd() => nameof(gd);
        internal static string ge() => nameof(ge);
        internal static string gf() => nameof(gf);
        internal static string gg() => nameof(gg);
        internal static string gh() => nameof(gh);
        internal static string gi() => nameof(gi);
        internal static string gj() => nameof(gj);
        internal static string gk() => nameof(gk);
        internal static string gl() => nameof(gl);
        internal static string gm() => nameof(gm);
        internal static string gn() => nameof(gn);
        internal static string go() => nameof(go);
        internal static string gp() => nameof(gp);
        internal static string gq() => nameof(gq);
        internal static string gr() => nameof(gr);
        internal static string gs() => nameof(gs);
        internal static string gt() => nameof(gt);
        internal static string gu() => nameof(gu);
        internal static string gv() => nameof(gv);
        internal static string gw() => nameof(gw);
        internal static string gx() => nameof(gx);
        internal static string gy() => nameof(gy);
        internal static string gz() => nameof(gz);
        /// <summary>
        /// hA returns hA.
        /// </summary>
        internal static string hA() => nameof(hA);
        internal static string hB() => nameof(hB);
        internal static string hC() => nameof(hC);
        internal static string hD() => nameof(hD);
        internal static string hE() => nameof(hE);
        internal static string hF() => nameof(hF);
        internal static string hG() => nameof(hG);
        internal static string hH() => nameof(hH);
        internal static string hI() => nameof(hI);
        internal static string hJ() => nameof(hJ);
        internal static string hK() => nameof(hK);
        internal static string hL() => nameof(hL);
        internal static string hM() => nameof(hM);
        internal static string hN() => nameof(hN);
        internal static string hO() => nameof(hO);
        internal static string hP() => nameof(hP);
        internal static string hQ() => nameof(hQ);
        internal static string hR() => nameof(hR);
        internal static string hS() => nameof(hS);
        internal static string hT() => nameof(hT);
        internal static string hU() => nameof(hU);
        internal static string hV() => nameof(hV);
        internal static string hW() => nameof(hW);
        internal static string hX() => nameof(hX);
        internal static string hY() => nameof(hY);
        internal static string hZ() => nameof(hZ);
        /// <summary>
        /// ha returns ha.
        /// </summary>
        internal static string ha() => nameof(ha);
        internal static string hb() => nameof(hb);
        internal static string hc() => nameof(hc);
        internal static string hd() => nameof(hd);
        internal static string he() => nameof(he);
        internal static string hf() => nameof(hf);
        internal static string hg() => nameof(hg);
        internal static string hh() => nameof(hh);
        internal static string hi() => nameof(hi);
        internal static string hj() => nameof(hj);
        internal static string hk() => nameof(hk);
        internal static string hl() => nameof(hl);
        internal static string hm() => nameof(hm);
        internal static string hn() => nameof(hn);
        internal static string ho() => nameof(ho);
        internal static string hp() => nameof(hp);
        internal static string hq() => nameof(hq);
        internal static string hr() => nameof(hr);
        internal static string hs() => nameof(hs);
        internal static string ht() => nameof(ht);
        internal static string hu() => nameof(hu);
        internal static string hv() => nameof(hv);
        internal static string hw() => nameof(hw);
        internal static string hx() => nameof(hx);
        internal static string hy() => nameof(hy);
        internal static string hz() => nameof(hz);
        /// <summary>
        /// iA returns iA.
        /// </summary>
        internal static string iA() => nameof(iA);
        internal static string iB() => nameof(iB);
        internal static string iC() => nameof(iC);
        internal static string iD() => nameof(iD);
        internal static string iE() => nameof(iE);
        internal static string iF() => nameof(iF);
        internal static string iG() => nameof(iG);
        internal static string iH() => nameof(iH);
        internal static string iI() => nameof(iI);
        internal static string iJ() => nameof(iJ);
        internal static string iK() => nameof(iK);
        internal static string iL() => nameof(iL);
        internal static string iM() => nameof(iM);
        internal static string iN() => nameof(iN);
        internal static string iO() => nameof(iO);
        internal static string iP() => nameof(iP);
        internal static string iQ() => nameof(iQ);
        internal static string iR() => nameof(iR);
        internal static string iS() => nameof(iS);
        internal static string iT() => nameof(iT);
        internal static string iU() => nameof(iU);
        internal static string iV() => nameof(iV);
        internal static string iW() => nameof(iW);
        internal static string iX() => nameof(iX);
        internal static string iY() => nameof(iY);
        internal static string iZ() => nameof(iZ);
        internal static string ia() => nameof(ia);
        internal static string ib() => nameof(ib);
        internal static string ic() => nameof(ic);
        /// <summary>
        /// id is not a C# keyword, so this name needs no @; it returns id.
        /// </summary>
        internal static string id() => nameof(id);
        internal static string ie() => nameof(ie);
        internal static string @if() => nameof(@if);
        internal static string ig() => nameof(ig);
        internal static string ih() => nameof(ih);
        internal static string ii() => nameof(ii);
        internal static string ij() => nameof(ij);
        internal static string ik() => nameof(ik);
        internal static string il() => nameof(il);
        internal static string im() => nameof(im);
        internal static string @in() => nameof(@in);
        internal static string io() => nameof(io);
        internal static string ip() => nameof(ip);
        internal static string iq() => nameof(iq);
        internal static string ir() => nameof(ir);
        /// <summary>
        /// is is a keyword, so the method needs @; its result is the two letters is, with nothing
        /// that marks the escape.
        /// </summary>
        internal static string @is() => nameof(@is);
        internal static string it() => nameof(it);
        internal static string iu() => nameof(iu);
        internal static string iv() => nameof(iv);
        internal static string iw() => nameof(iw);
        internal static string ix() => nameof(ix);
        internal static string iy() => nameof(iy);
        internal static string iz() => nameof(iz);
        /// <summary>
        /// jA returns jA.
        /// </summary>
        internal static string jA() => nameof(jA);
        internal static string jB() => nameof(jB);
        internal static string jC() => nameof(jC);
        internal static string jD() => nameof(jD);
        internal static string jE() => nameof(jE);
        internal static string jF() => nameof(jF);
        internal static string jG() => nameof(jG);
        internal static string jH() => nameof(jH);
        internal static string jI() => nameof(jI);
        internal static string jJ() => nameof(jJ);
        internal static string jK() => nameof(jK);
        internal static string jL() => nameof(jL);
        internal static string jM() => nameof(jM);
        internal static string jN() => nameof(jN);
        internal static string jO() => nameof(jO);
        internal static string jP() => nameof(jP);
        internal static string jQ() => nameof(jQ);
        internal static string jR() => nameof(jR);
        internal static string jS() => nameof(jS);
        internal static string jT() => nameof(jT);
        internal static string jU() => nameof(jU);
        internal static string jV() => nameof(jV);
        internal static string jW() => nameof(jW);
        internal static string jX() => nameof(jX);
        internal static string jY() => nameof(jY);
        internal static string jZ() => nameof(jZ);
        /// <summary>
        /// ja returns ja.
        /// </summary>
        internal static string ja() => nameof(ja);
        internal static string jb() => nameof(jb);
        internal static string jc() => nameof(jc);
        internal static string jd() => nameof(jd);
        internal static string je() => nameof(je);
        internal static string jf() => nameof(jf);
        internal static string jg() => nameof(jg);
        internal static string jh() => nameof(jh);
        internal static string ji() => nameof(ji);
        internal static string jj() => nameof(jj);
        internal static string jk() => nameof(jk);
        internal static string jl() => nameof(jl);
        internal static string jm() => nameof(jm);
        internal static string jn() => nameof(jn);
        internal static string jo() => nameof(jo);
        internal static string jp() => nameof(jp);
        internal static string jq() => nameof(jq);
        internal static string jr() => nameof(jr);
        internal static string js() => nameof(js);
        internal static string jt() => nameof(jt);
        internal static string ju() => nameof(ju);
        internal static string jv() => nameof(jv);
        internal static string jw() => nameof(jw);
        internal static string jx() => nameof(jx);
        internal static string jy() => nameof(jy);
        internal static string jz() => nameof(jz);
        /// <summary>
        /// kA returns kA.
        /// </summary>
        internal static string kA() => nameof(kA);
        internal static string kB() => nameof(kB);
        internal static string kC() => nameof(kC);
        internal static string kD() => nameof(kD);
        internal static string kE() => nameof(kE);
        internal static string kF() => nameof(kF);
        internal static string kG() => nameof(kG);
        internal static string kH() => nameof(kH);
        internal static string kI() => nameof(kI);
        internal static string kJ() => nameof(kJ);
        internal static string kK() => nameof(kK);
        internal static string kL() => nameof(kL);
        internal static string kM() => nameof(kM);
        internal static string kN() => nameof(kN);
        internal static string kO() => nameof(kO);
        internal static string kP() => nameof(kP);
        internal static string kQ() => nameof(kQ);
        internal static string kR() => nameof(kR);
        internal static string kS() => nameof(kS);
        internal static string kT() => nameof(kT);
        internal static string kU() => nameof(kU);
        internal static string kV() => nameof(kV);
        internal static string kW() => nameof(kW);
        internal static string kX() => nameof(kX);
        internal static string kY() => nameof(kY);
        internal static string kZ() => nameof(kZ);
        /// <summary>
        /// ka returns ka.
        /// </summary>
        internal static string ka() => nameof(ka);
        internal static string kb() => nameof(kb);
        internal static string kc() => nameof(kc);
        internal static string kd() => nameof(kd);
        internal static string ke() => nameof(ke);
        internal static string kf() => nameof(kf);
        internal static string kg() => nameof(kg);
        internal static string kh() => nameof(kh);
        internal static string ki() => nameof(ki);
        internal static string kj() => nameof(kj);
        internal static string kk() => nameof(kk);
        internal static string kl() => nameof(kl);
        internal static string km() => nameof(km);
        internal static string kn() => nameof(kn);
        internal static string ko() => nameof(ko);
        internal static string kp() => nameof(kp);
        internal static string kq() => nameof(kq);
        internal static string kr() => nameof(kr);
        internal static string ks() => nameof(ks);
        internal static string kt() => nameof(kt);
        internal static string ku() => nameof(ku);
        internal static string kv() => nameof(kv);
        internal static string kw() => nameof(kw);
        internal static string kx() => nameof(kx);
        internal static string ky() => nameof(ky);
        internal static string kz() => nameof(kz);
        /// <summary>
        /// lA returns lA.
        /// </summary>
        internal static string lA() => nameof(lA);
        internal static string lB() => nameof(lB);
        internal static string lC() => nameof(lC);
        internal static string lD() => nameof(lD);
        internal static string lE() => nameof(lE);
        internal static string lF() => nameof(lF);
        internal static string lG() => nameof(lG);
        internal static string lH() => nameof(lH);
        internal static string lI() => nameof(lI);
        internal static string lJ() => nameof(lJ);
        internal static string lK() => nameof(lK);
        internal static string lL() => nameof(lL);
        internal static string lM() => nameof(lM);
        internal static string lN() => nameof(lN);
        internal static string lO() => nameof(lO);
        internal static string lP() => nameof(lP);
        internal static string lQ() => nameof(lQ);
        internal static string lR() => nameof(lR);
        internal static string lS() => nameof(lS);
        internal static string lT() => nameof(lT);
        internal static string lU() => nameof(lU);
        internal static string lV() => nameof(lV);
        internal static string lW() => nameof(lW);
        internal static string lX() => nameof(lX);
        internal static string lY() => nameof(lY);
        internal static string lZ() => nameof(lZ);
        /// <summary>
        /// la returns la.
        /// </summary>
        internal static string la() => nameof(la);
        internal static string lb() => nameof(lb);
        internal static string lc() => nameof(lc);
        internal static string ld() => nameof(ld);
        internal static string le() => nameof(le);
        internal static string lf() => nameof(lf);
        internal static string lg() => nameof(lg);
        internal static string lh() => nameof(lh);
        internal static string li() => nameof(li);
        internal static string lj() => nameof(lj);
        internal static string lk() => nameof(lk);
        internal static string ll() => nameof(ll);
        internal static string lm() => nameof(lm);
        internal static string ln() => nameof(ln);
        internal static string lo() => nameof(lo);
        internal static string lp() => nameof(lp);
        internal static string lq() => nameof(lq);
        internal static string lr() => nameof(lr);
        internal static string ls() => nameof(ls);
        internal static string lt() => nameof(lt);
        internal static string lu() => nameof(lu);
        internal static string lv() => nameof(lv);
        internal static string lw() => nameof(lw);
        internal static string lx() => nameof(lx);
        internal static string ly() => nameof(ly);
        internal static string lz() => nameof(lz);
        /// <summary>
        /// nD returns nD.
        /// </summary>
        internal static string nD() => nameof(nD);
        internal static string nE() => nameof(nE);
        internal static string nF() => nameof(nF);
        /// <summary>
        /// nd returns nd, distinct from nD only by case.
        /// </summary>
        internal static string nd() => nameof(nd);
        internal static string ne() => nameof(ne);
        internal static string nf() => nameof(nf);
        /// <summary>
        /// A second nameof StringAt run, 526 to 548, comes after nf; like StringAt385 to
        /// StringAt525 each method returns its own name and does not index CachedStrings.
        /// </summary>
        internal static string StringAt526() => nameof(StringAt526);
        internal static string StringAt527() => nameof(StringAt527);
        internal static string StringAt528() => nameof(StringAt528);
        internal static string StringAt529() => nameof(StringAt529);
        internal static string StringAt530() => nameof(StringAt530);
        internal static string StringAt531() => nameof(StringAt531);
        internal static string StringAt532() => nameof(StringAt532);
        internal static string StringAt533() => nameof(StringAt533);
        internal static string StringAt534() => nameof(StringAt534);
        internal static string StringAt535() => nameof(StringAt535);
        internal static string StringAt536() => nameof(StringAt536);
        /// <summary>
        /// StringAt537 returns StringAt537 without touching RawData.
        /// </summary>
        internal static string StringAt537() => nameof(StringAt537);
        internal static string StringAt538() => nameof(StringAt538);
        internal static string StringAt539() => nameof(StringAt539);
        internal static string StringAt540() => nameof(StringAt540);
        internal static string StringAt541() => nameof(StringAt541);
        internal static string StringAt542() => nameof(StringAt542);
        internal static string StringAt543() => nameof(StringAt543);
        internal static string StringAt544() => nameof(StringAt544);
        internal static string StringAt545() => nameof(StringAt545);
        internal static string StringAt546() => nameof(StringAt546);
        internal static string StringAt547() => nameof(StringAt547);
        /// <summary>
        /// The last method also returns just its name, StringAt548; a decoded text under this
        /// number would need its own offset, length and cache slot 548 rather than nameof.
        /// </summary>
        internal static string StringAt548() => nameof(StringAt548);
    }
}
