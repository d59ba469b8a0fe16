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
            return CachedStrings[1] ?? Decode(1, 78, 35);
        }
        public static string StringAt2()
        {
            return CachedStrings[2] ?? Decode(2, 113, 90);
        }
        public static string StringAt3()
        {
            return CachedStrings[3] ?? Decode(3, 203, 36);
        }
        public static string StringAt4()
        {
            return CachedStrings[4] ?? Decode(4, 239, 38);
        }
        public static string StringAt5()
        {
            return CachedStrings[5] ?? Decode(5, 277, 36);
        }
        public static string StringAt6()
        {
            return CachedStrings[6] ?? Decode(6, 313, 32);
        }
        public static string StringAt7()
        {
            return CachedStrings[7] ?? Decode(7, 345, 32);
        }
        public static string StringAt8()
        {
            return CachedStrings[8] ?? Decode(8, 377, 49);
        }
        public static string StringAt9()
        {
            return CachedStrings[9] ?? Decode(9, 426, 38);
        }
        public static string StringAt10()
        {
            return CachedStrings[10] ?? Decode(10, 464, 43);
        }
        public static string StringAt11()
        {
            return CachedStrings[11] ?? Decode(11, 507, 40);
        }
        public static string StringAt12()
        {
            return CachedStrings[12] ?? Decode(12, 547, 46);
        }
        public static string StringAt13()
        {
            return CachedStrings[13] ?? Decode(13, 593, 53);
        }
        public static string StringAt14()
        {
            return CachedStrings[14] ?? Decode(14, 646, 42);
        }
        public static string StringAt15()
        {
            return CachedStrings[15] ?? Decode(15, 688, 38);
        }
        public static string StringAt16()
        {
            return CachedStrings[16] ?? Decode(16, 726, 39);
        }
        public static string StringAt17()
        {
            return CachedStrings[17] ?? Decode(17, 765, 37);
        }
        public static string StringAt18()
        {
            return CachedStrings[18] ?? Decode(18, 802, 37);
        }
        public static string StringAt19()
        {
            return CachedStrings[19] ?? Decode(19, 839, 52);
        }
        public static string StringAt20()
        {
            return CachedStrings[20] ?? Decode(20, 891, 38);
        }
        public static string StringAt21()
        {
            return CachedStrings[21] ?? Decode(21, 929, 46);
        }
        public static string StringAt22()
        {
            return CachedStrings[22] ?? Decode(22, 975, 45);
        }
        public static string StringAt23()
        {
            return CachedStrings[23] ?? Decode(23, 1020, 50);
        }
        public static string StringAt24()
        {
            return CachedStrings[24] ?? Decode(24, 1070, 56);
        }
        public static string StringAt25()
        {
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
            return CachedStrings[28] ?? Decode(28, 1189, 29);
        }
        public static string StringAt29()
        {
            return CachedStrings[29] ?? Decode(29, 1218, 33);
        }
        public static string StringAt30()
        {
            return CachedStrings[30] ?? Decode(30, 1251, 32);
        }
        public static string StringAt31()
        {
            return CachedStrings[31] ?? Decode(31, 1283, 37);
        }
        public static string StringAt32()
        {
            return CachedStrings[32] ?? Decode(32, 1320, 46);
        }
        public static string StringAt33()
        {
            return CachedStrings[33] ?? Decode(33, 1366, 52);
        }
        public static string StringAt34()
        {
            return CachedStrings[34] ?? Decode(34, 1418, 53);
        }
        public static string StringAt35()
        {
            return CachedStrings[35] ?? Decode(35, 1471, 35);
        }
        public static string StringAt36()
        {
            return CachedStrings[36] ?? Decode(36, 1506, 39);
        }
        public static string StringAt37()
        {
            return CachedStrings[37] ?? Decode(37, 1545, 42);
        }
        public static string StringAt38()
        {
            return CachedStrings[38] ?? Decode(38, 1587, 27);
        }
        public static string StringAt39()
        {
            return CachedStrings[39] ?? Decode(39, 1614, 36);
        }
        public static string StringAt40()
        {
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
            return CachedStrings[44] ?? Decode(44, 1795, 48);
        }
        public static string StringAt45()
        {
            return CachedStrings[45] ?? Decode(45, 1843, 44);
        }
        public static string StringAt46()
        {
            return CachedStrings[46] ?? Decode(46, 1887, 13);
        }
        public static string StringAt47()
        {
            return CachedStrings[47] ?? Decode(47, 1900, 17);
        }
        public static string StringAt48()
        {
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
            return CachedStrings[54] ?? Decode(54, 2007, 23);
        }
        public static string StringAt55()
        {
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
            return CachedStrings[59] ?? Decode(59, 2076, 13);
        }
        /// <summary>
        /// Zero-length range. The decoded empty string is non-null, so it is cached after the first
        /// call like any other text.
        /// </summary>
        public static string StringAt60()
        {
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
            return CachedStrings[62] ?? Decode(62, 2099, 10);
        }
        public static string StringAt63()
        {
            return CachedStrings[63] ?? Decode(63, 2109, 9);
        }
        public static string StringAt64()
        {
            return CachedStrings[64] ?? Decode(64, 2118, 15);
        }
        public static string StringAt65()
        {
            return CachedStrings[65] ?? Decode(65, 2133, 16);
        }
        public static string StringAt66()
        {
            return CachedStrings[66] ?? Decode(66, 2149, 16);
        }
        public static string StringAt67()
        {
            return CachedStrings[67] ?? Decode(67, 2165, 15);
        }
        public static string StringAt68()
        {
            return CachedStrings[68] ?? Decode(68, 2180, 6);
        }
        public static string StringAt69()
        {
            return CachedStrings[69] ?? Decode(69, 2186, 5);
        }
        public static string StringAt70()
        {
            return CachedStrings[70] ?? Decode(70, 2191, 10);
        }
        public static string StringAt71()
        {
            return CachedStrings[71] ?? Decode(71, 2201, 8);
        }
        public static string StringAt72()
        {
            return CachedStrings[72] ?? Decode(72, 2209, 7);
        }
        public static string StringAt73()
        {
            return CachedStrings[73] ?? Decode(73, 2216, 16);
        }
        public static string StringAt74()
        {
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
            return CachedStrings[77] ?? Decode(77, 2264, 6);
        }
        public static string StringAt78()
        {
            return CachedStrings[78] ?? Decode(78, 2270, 14);
        }
        public static string StringAt79()
        {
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
            return CachedStrings[111] ?? Decode(111, 2601, 4);
        }
        public static string StringAt112()
        {
            return CachedStrings[112] ?? Decode(112, 2605, 19);
        }
        public static string StringAt113()
        {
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
            return CachedStrings[117] ?? Decode(117, 2664, 22);
        }
        public static string StringAt118()
        {
            return CachedStrings[118] ?? Decode(118, 2686, 19);
        }
        public static string StringAt119()
        {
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
            return CachedStrings[126] ?? Decode(126, 2757, 12);
        }
        public static string StringAt127()
        {
            return CachedStrings[127] ?? Decode(127, 2769, 16);
        }
        public static string StringAt128()
        {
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
            return CachedStrings[155] ?? Decode(155, 3149, 22);
        }
        public static string StringAt156()
        {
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
            return CachedStrings[206] ?? Decode(206, 3973, 32);
        }
        public static string StringAt207()
        {
            return CachedStrings[207] ?? Decode(207, 4005, 27);
        }
        public static string StringAt208()
        {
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
            return CachedStrings[238] ?? Decode(238, 4815, 34);
        }
        public static string StringAt239()
        {
            return CachedStrings[239] ?? Decode(239, 4849, 29);
        }
        public static string StringAt240()
        {
            return CachedStrings[240] ?? Decode(240, 4878, 90);
        }
        public static string StringAt241()
        {
            return CachedStrings[241] ?? Decode(241, 4968, 75);
        }
        public static string StringAt242()
        {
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
            return CachedStrings[258] ?? Decode(258, 6186, 92);
        }
        public static string StringAt259()
        {
            return CachedStrings[259] ?? Decode(259, 6278, 89);
        }
        public static string StringAt260()
        {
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
            return CachedStrings[278] ?? Decode(278, 7989, 111);
        }
        public static string StringAt279()
        {
            return CachedStrings[279] ?? Decode(279, 8100, 109);
        }
        public static string StringAt280()
        {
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
            return CachedStrings[325] ?? Decode(325, 11574, 68);
        }
        public static string StringAt326()
        {
            return CachedStrings[326] ?? Decode(326, 11642, 63);
        }
        public static string StringAt327()
        {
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
            return CachedStrings[344] ?? Decode(344, 12931, 108);
        }
        public static string StringAt345()
        {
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
            return CachedStrings[383] ?? Decode(383, 13908, 26);
        }
        /// <summary>
        /// Last entry. Its end, 13934 + 21 = 13955, is the minimum RawData length. The cache needs
        /// index 384, so it must hold at least 385 slots.
        /// </summary>
        public static string StringAt384()
        {
            return CachedStrings[384] ?? Decode(384, 13934, 21);
        }
    }
}
