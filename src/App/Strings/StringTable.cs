/*
 * Hands out 683 fixed strings, each stored as a run of UTF-8 bytes packed back to back in one byte
 * array. The static constructor builds that array and reverses a position-based XOR mask over
 * every byte, in place, before any other member of the class can run. Each numbered getter checks
 * its own slot in a shared cache and, on the first call, asks Decode to turn its byte run into a
 * string and store it there. The cache and the byte array are the only shared state, and each
 * getter's index, offset and length must agree with the byte layout. Each getter's run begins
 * where the previous getter's run ends.
 */
using System.Runtime.InteropServices;

namespace App.Strings
{
    /// <summary>
    /// LayoutKind.Auto and CharSet.Auto govern instance layout and marshalling, and this class
    /// declares only static fields, so neither setting changes how strings are looked up or decoded
    /// here.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable
    {
        /// <summary>
        /// Holds every string's bytes in one array. Each getter addresses it by an offset and a
        /// byte count, and runs follow each other with no gaps: GetString0 covers bytes 0 to 5 and
        /// GetString1 starts at 6. Because the static constructor's mask depends on each byte's
        /// position, inserting or removing bytes shifts every later run and changes the mask that
        /// applies to every later byte.
        /// </summary>
        internal static byte[] EncodedData;
        /// <summary>
        /// One slot per getter, indexed 0 to 682, so 683 slots in all. A null slot means that
        /// string has not been decoded yet. Adding a getter beyond index 682 needs this array to be
        /// allocated larger in the static constructor.
        /// </summary>
        internal static string[] CachedStrings;

        /// <summary>
        /// Decodes one run of EncodedData and caches the result. index picks the cache slot, offset
        /// is the first byte and length is the byte count. The getters' null-coalescing check means
        /// Decode runs only while the slot is still null. If two threads reach an empty slot
        /// together, both decode the same bytes and both store an equal string, and whichever write
        /// lands last stays in the slot.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            // Encoding.UTF8 substitutes a replacement character for a malformed sequence instead
            // of throwing. A run of n bytes can yield fewer than n characters when some characters
            // take more than one byte. A length of 0 gives an empty string. An offset and length
            // that reach past the end of the array make GetString throw
            // ArgumentOutOfRangeException.
            string value = System.Text.Encoding.UTF8.GetString(EncodedData, offset, length);
            // Stores the result before returning it, so the next call for this index finds a
            // non-null slot and never touches EncodedData again. An empty string also counts as
            // non-null and stays cached.
            CachedStrings[index] = value;
            return value;
        }

        /// <summary>
        /// Reads the first run, bytes 0 through 5. Traced: the first call finds slot 0 null, so
        /// Decode(0, 0, 6) decodes those six bytes, fills slot 0 and returns the string, and later
        /// calls return slot 0 directly.
        /// </summary>
        public static string GetString0()
        {
            return CachedStrings[0] ?? Decode(0, 0, 6);
        }

        /// <summary>
        /// Starts at byte 6, right after the six bytes of GetString0, and spans 8 bytes, so the run
        /// ends before byte 14, where GetString2 begins.
        /// </summary>
        public static string GetString1()
        {
            return CachedStrings[1] ?? Decode(1, 6, 8);
        }

        /// <summary>
        /// Takes bytes 14 to 18; 14 + 5 = 19 is the start of GetString3.
        /// </summary>
        public static string GetString2()
        {
            return CachedStrings[2] ?? Decode(2, 14, 5);
        }

        /// <summary>
        /// Four bytes at 19 to 22; the next run opens at 23.
        /// </summary>
        public static string GetString3()
        {
            return CachedStrings[3] ?? Decode(3, 19, 4);
        }

        /// <summary>
        /// Bytes 23 to 26, another four-byte run, ending just before GetString5 at 27.
        /// </summary>
        public static string GetString4()
        {
            return CachedStrings[4] ?? Decode(4, 23, 4);
        }

        /// <summary>
        /// Three bytes, 27 to 29.
        /// </summary>
        public static string GetString5()
        {
            return CachedStrings[5] ?? Decode(5, 27, 3);
        }

        /// <summary>
        /// Four bytes from 30, ending before 34.
        /// </summary>
        public static string GetString6()
        {
            return CachedStrings[6] ?? Decode(6, 30, 4);
        }

        /// <summary>
        /// Three bytes 34 to 36; GetString8 continues at 37 with three more.
        /// </summary>
        public static string GetString7()
        {
            return CachedStrings[7] ?? Decode(7, 34, 3);
        }

        /// <summary>
        /// Bytes 37 to 39, the last short run before the 55-byte run of GetString9.
        /// </summary>
        public static string GetString8()
        {
            return CachedStrings[8] ?? Decode(8, 37, 3);
        }

        /// <summary>
        /// A long run: 55 bytes starting at 40, so it covers 40 to 94 and GetString10 starts at 40
        /// + 55 = 95.
        /// </summary>
        public static string GetString9()
        {
            return CachedStrings[9] ?? Decode(9, 40, 55);
        }

        /// <summary>
        /// 26 bytes from 95, ending at 120.
        /// </summary>
        public static string GetString10()
        {
            return CachedStrings[10] ?? Decode(10, 95, 26);
        }

        /// <summary>
        /// 27 bytes from 121 to 147; the next offset is 148.
        /// </summary>
        public static string GetString11()
        {
            return CachedStrings[11] ?? Decode(11, 121, 27);
        }

        /// <summary>
        /// 41 bytes, 148 to 188.
        /// </summary>
        public static string GetString12()
        {
            return CachedStrings[12] ?? Decode(12, 148, 41);
        }

        /// <summary>
        /// 45 bytes from 189; 189 + 45 = 234, GetString14's offset.
        /// </summary>
        public static string GetString13()
        {
            return CachedStrings[13] ?? Decode(13, 189, 45);
        }

        /// <summary>
        /// 37 bytes, 234 to 270.
        /// </summary>
        public static string GetString14()
        {
            return CachedStrings[14] ?? Decode(14, 234, 37);
        }

        /// <summary>
        /// Same length as GetString14, 37 bytes, placed straight after it at 271 to 307.
        /// </summary>
        public static string GetString15()
        {
            return CachedStrings[15] ?? Decode(15, 271, 37);
        }

        /// <summary>
        /// 57 bytes from 308 to 364. Several other getters, such as GetString19, GetString25 and
        /// GetString29, also read 57-byte runs.
        /// </summary>
        public static string GetString16()
        {
            return CachedStrings[16] ?? Decode(16, 308, 57);
        }

        /// <summary>
        /// 11 bytes at 365 to 375.
        /// </summary>
        public static string GetString17()
        {
            return CachedStrings[17] ?? Decode(17, 365, 11);
        }

        /// <summary>
        /// 8 bytes, 376 to 383.
        /// </summary>
        public static string GetString18()
        {
            return CachedStrings[18] ?? Decode(18, 376, 8);
        }

        /// <summary>
        /// Another 57-byte run, 384 to 440, ending right where GetString20 starts at 441.
        /// </summary>
        public static string GetString19()
        {
            return CachedStrings[19] ?? Decode(19, 384, 57);
        }

        /// <summary>
        /// 18 bytes, 441 to 458.
        /// </summary>
        public static string GetString20()
        {
            return CachedStrings[20] ?? Decode(20, 441, 18);
        }

        /// <summary>
        /// 17 bytes from 459; the next run starts at 476.
        /// </summary>
        public static string GetString21()
        {
            return CachedStrings[21] ?? Decode(21, 459, 17);
        }

        /// <summary>
        /// 28 bytes, 476 to 503.
        /// </summary>
        public static string GetString22()
        {
            return CachedStrings[22] ?? Decode(22, 476, 28);
        }

        /// <summary>
        /// 35 bytes from 504 to 538.
        /// </summary>
        public static string GetString23()
        {
            return CachedStrings[23] ?? Decode(23, 504, 35);
        }

        /// <summary>
        /// 36 bytes, 539 to 574.
        /// </summary>
        public static string GetString24()
        {
            return CachedStrings[24] ?? Decode(24, 539, 36);
        }

        /// <summary>
        /// 57 bytes from 575, ending at 631.
        /// </summary>
        public static string GetString25()
        {
            return CachedStrings[25] ?? Decode(25, 575, 57);
        }

        /// <summary>
        /// 14 bytes at 632 to 645.
        /// </summary>
        public static string GetString26()
        {
            return CachedStrings[26] ?? Decode(26, 632, 14);
        }

        /// <summary>
        /// 14 bytes again, 646 to 659.
        /// </summary>
        public static string GetString27()
        {
            return CachedStrings[27] ?? Decode(27, 646, 14);
        }

        /// <summary>
        /// 15 bytes from 660; 660 + 15 = 675.
        /// </summary>
        public static string GetString28()
        {
            return CachedStrings[28] ?? Decode(28, 660, 15);
        }

        /// <summary>
        /// 57 bytes, 675 to 731.
        /// </summary>
        public static string GetString29()
        {
            return CachedStrings[29] ?? Decode(29, 675, 57);
        }

        /// <summary>
        /// 20 bytes from 732 to 751.
        /// </summary>
        public static string GetString30()
        {
            return CachedStrings[30] ?? Decode(30, 732, 20);
        }

        /// <summary>
        /// 24 bytes, 752 to 775.
        /// </summary>
        public static string GetString31()
        {
            return CachedStrings[31] ?? Decode(31, 752, 24);
        }

        /// <summary>
        /// 19 bytes from 776; the two getters after it also read 19 bytes each.
        /// </summary>
        public static string GetString32()
        {
            return CachedStrings[32] ?? Decode(32, 776, 19);
        }

        /// <summary>
        /// 19 bytes at 795 to 813.
        /// </summary>
        public static string GetString33()
        {
            return CachedStrings[33] ?? Decode(33, 795, 19);
        }

        /// <summary>
        /// The third 19-byte run in a row, 814 to 832.
        /// </summary>
        public static string GetString34()
        {
            return CachedStrings[34] ?? Decode(34, 814, 19);
        }

        /// <summary>
        /// 12 bytes, 833 to 844.
        /// </summary>
        public static string GetString35()
        {
            return CachedStrings[35] ?? Decode(35, 833, 12);
        }

        /// <summary>
        /// 12 bytes, 845 to 856.
        /// </summary>
        public static string GetString36()
        {
            return CachedStrings[36] ?? Decode(36, 845, 12);
        }

        /// <summary>
        /// 57 bytes from 857, followed at once by another 57-byte run.
        /// </summary>
        public static string GetString37()
        {
            return CachedStrings[37] ?? Decode(37, 857, 57);
        }

        /// <summary>
        /// 57 bytes, 914 to 970.
        /// </summary>
        public static string GetString38()
        {
            return CachedStrings[38] ?? Decode(38, 914, 57);
        }

        /// <summary>
        /// 16 bytes from 971 to 986.
        /// </summary>
        public static string GetString39()
        {
            return CachedStrings[39] ?? Decode(39, 971, 16);
        }

        /// <summary>
        /// 14 bytes, 987 to 1000.
        /// </summary>
        public static string GetString40()
        {
            return CachedStrings[40] ?? Decode(40, 987, 14);
        }

        /// <summary>
        /// 15 bytes, 1001 to 1015.
        /// </summary>
        public static string GetString41()
        {
            return CachedStrings[41] ?? Decode(41, 1001, 15);
        }

        /// <summary>
        /// 17 bytes from 1016; the next offset is 1033.
        /// </summary>
        public static string GetString42()
        {
            return CachedStrings[42] ?? Decode(42, 1016, 17);
        }

        /// <summary>
        /// 57 bytes, 1033 to 1089.
        /// </summary>
        public static string GetString43()
        {
            return CachedStrings[43] ?? Decode(43, 1033, 57);
        }

        /// <summary>
        /// 17 bytes at 1090 to 1106.
        /// </summary>
        public static string GetString44()
        {
            return CachedStrings[44] ?? Decode(44, 1090, 17);
        }

        /// <summary>
        /// 20 bytes from 1107 to 1126.
        /// </summary>
        public static string GetString45()
        {
            return CachedStrings[45] ?? Decode(45, 1107, 20);
        }

        /// <summary>
        /// 21 bytes, 1127 to 1147.
        /// </summary>
        public static string GetString46()
        {
            return CachedStrings[46] ?? Decode(46, 1127, 21);
        }

        /// <summary>
        /// 10 bytes from 1148; 1148 + 10 = 1158.
        /// </summary>
        public static string GetString47()
        {
            return CachedStrings[47] ?? Decode(47, 1148, 10);
        }

        /// <summary>
        /// 12 bytes, 1158 to 1169.
        /// </summary>
        public static string GetString48()
        {
            return CachedStrings[48] ?? Decode(48, 1158, 12);
        }

        /// <summary>
        /// 12 bytes, 1170 to 1181.
        /// </summary>
        public static string GetString49()
        {
            return CachedStrings[49] ?? Decode(49, 1170, 12);
        }

        /// <summary>
        /// 57 bytes from 1182 to 1238.
        /// </summary>
        public static string GetString50()
        {
            return CachedStrings[50] ?? Decode(50, 1182, 57);
        }

        /// <summary>
        /// 18 bytes, 1239 to 1256.
        /// </summary>
        public static string GetString51()
        {
            return CachedStrings[51] ?? Decode(51, 1239, 18);
        }

        /// <summary>
        /// 19 bytes at 1257 to 1275.
        /// </summary>
        public static string GetString52()
        {
            return CachedStrings[52] ?? Decode(52, 1257, 19);
        }

        /// <summary>
        /// 20 bytes, 1276 to 1295.
        /// </summary>
        public static string GetString53()
        {
            return CachedStrings[53] ?? Decode(53, 1276, 20);
        }

        /// <summary>
        /// 21 bytes from 1296 to 1316.
        /// </summary>
        public static string GetString54()
        {
            return CachedStrings[54] ?? Decode(54, 1296, 21);
        }

        /// <summary>
        /// 6 bytes, 1317 to 1322.
        /// </summary>
        public static string GetString55()
        {
            return CachedStrings[55] ?? Decode(55, 1317, 6);
        }

        /// <summary>
        /// 4 bytes at 1323 to 1326.
        /// </summary>
        public static string GetString56()
        {
            return CachedStrings[56] ?? Decode(56, 1323, 4);
        }

        /// <summary>
        /// 14 bytes, 1327 to 1340.
        /// </summary>
        public static string GetString57()
        {
            return CachedStrings[57] ?? Decode(57, 1327, 14);
        }

        /// <summary>
        /// 80 bytes from 1341, so it covers 1341 to 1420 and GetString59 starts at 1421.
        /// </summary>
        public static string GetString58()
        {
            return CachedStrings[58] ?? Decode(58, 1341, 80);
        }

        /// <summary>
        /// 12 bytes, 1421 to 1432.
        /// </summary>
        public static string GetString59()
        {
            return CachedStrings[59] ?? Decode(59, 1421, 12);
        }

        /// <summary>
        /// 2 bytes, 1433 and 1434.
        /// </summary>
        public static string GetString60()
        {
            return CachedStrings[60] ?? Decode(60, 1433, 2);
        }

        /// <summary>
        /// 6 bytes from 1435 to 1440.
        /// </summary>
        public static string GetString61()
        {
            return CachedStrings[61] ?? Decode(61, 1435, 6);
        }

        /// <summary>
        /// 7 bytes, 1441 to 1447.
        /// </summary>
        public static string GetString62()
        {
            return CachedStrings[62] ?? Decode(62, 1441, 7);
        }

        /// <summary>
        /// A single byte at 1448; one byte decodes to at most one character. GetString64 through
        /// GetString68 each read one byte in turn.
        /// </summary>
        public static string GetString63()
        {
            return CachedStrings[63] ?? Decode(63, 1448, 1);
        }

        /// <summary>
        /// One byte at 1449.
        /// </summary>
        public static string GetString64()
        {
            return CachedStrings[64] ?? Decode(64, 1449, 1);
        }

        /// <summary>
        /// One byte at 1450.
        /// </summary>
        public static string GetString65()
        {
            return CachedStrings[65] ?? Decode(65, 1450, 1);
        }

        /// <summary>
        /// One byte at 1451.
        /// </summary>
        public static string GetString66()
        {
            return CachedStrings[66] ?? Decode(66, 1451, 1);
        }

        /// <summary>
        /// One byte at 1452.
        /// </summary>
        public static string GetString67()
        {
            return CachedStrings[67] ?? Decode(67, 1452, 1);
        }

        /// <summary>
        /// One byte at 1453, ending the single-byte stretch; GetString69 resumes with three bytes
        /// at 1454.
        /// </summary>
        public static string GetString68()
        {
            return CachedStrings[68] ?? Decode(68, 1453, 1);
        }

        /// <summary>
        /// 3 bytes, 1454 to 1456.
        /// </summary>
        public static string GetString69()
        {
            return CachedStrings[69] ?? Decode(69, 1454, 3);
        }

        /// <summary>
        /// 3 bytes, 1457 to 1459.
        /// </summary>
        public static string GetString70()
        {
            return CachedStrings[70] ?? Decode(70, 1457, 3);
        }

        /// <summary>
        /// 3 bytes, 1460 to 1462.
        /// </summary>
        public static string GetString71()
        {
            return CachedStrings[71] ?? Decode(71, 1460, 3);
        }

        /// <summary>
        /// 3 bytes, 1463 to 1465.
        /// </summary>
        public static string GetString72()
        {
            return CachedStrings[72] ?? Decode(72, 1463, 3);
        }

        /// <summary>
        /// 7 bytes from 1466 to 1472.
        /// </summary>
        public static string GetString73()
        {
            return CachedStrings[73] ?? Decode(73, 1466, 7);
        }

        /// <summary>
        /// 19 bytes, 1473 to 1491.
        /// </summary>
        public static string GetString74()
        {
            return CachedStrings[74] ?? Decode(74, 1473, 19);
        }

        /// <summary>
        /// 4 bytes at 1492 to 1495.
        /// </summary>
        public static string GetString75()
        {
            return CachedStrings[75] ?? Decode(75, 1492, 4);
        }

        /// <summary>
        /// 9 bytes from 1496 to 1504.
        /// </summary>
        public static string GetString76()
        {
            return CachedStrings[76] ?? Decode(76, 1496, 9);
        }

        /// <summary>
        /// 15 bytes, 1505 to 1519.
        /// </summary>
        public static string GetString77()
        {
            return CachedStrings[77] ?? Decode(77, 1505, 15);
        }

        /// <summary>
        /// 3 bytes at 1520 to 1522.
        /// </summary>
        public static string GetString78()
        {
            return CachedStrings[78] ?? Decode(78, 1520, 3);
        }

        /// <summary>
        /// 3 bytes, 1523 to 1525.
        /// </summary>
        public static string GetString79()
        {
            return CachedStrings[79] ?? Decode(79, 1523, 3);
        }

        /// <summary>
        /// 3 bytes, 1526 to 1528.
        /// </summary>
        public static string GetString80()
        {
            return CachedStrings[80] ?? Decode(80, 1526, 3);
        }

        /// <summary>
        /// 4 bytes from 1529 to 1532.
        /// </summary>
        public static string GetString81()
        {
            return CachedStrings[81] ?? Decode(81, 1529, 4);
        }

        /// <summary>
        /// 2 bytes at 1533 and 1534.
        /// </summary>
        public static string GetString82()
        {
            return CachedStrings[82] ?? Decode(82, 1533, 2);
        }

        /// <summary>
        /// 2 bytes at 1535 and 1536.
        /// </summary>
        public static string GetString83()
        {
            return CachedStrings[83] ?? Decode(83, 1535, 2);
        }

        /// <summary>
        /// 3 bytes, 1537 to 1539.
        /// </summary>
        public static string GetString84()
        {
            return CachedStrings[84] ?? Decode(84, 1537, 3);
        }

        /// <summary>
        /// One byte at 1540; the next run starts at 1541.
        /// </summary>
        public static string GetString85()
        {
            return CachedStrings[85] ?? Decode(85, 1540, 1);
        }

        /// <summary>
        /// Length 0 at offset 1541, so Decode returns an empty string without reading any byte, and
        /// GetString87 starts at the same offset. Traced: the first call finds slot 86 null and
        /// stores the empty string; since that value is non-null, later calls return it from the
        /// cache.
        /// </summary>
        public static string GetString86()
        {
            return CachedStrings[86] ?? Decode(86, 1541, 0);
        }

        /// <summary>
        /// 15 bytes from 1541, the same offset as the empty run before it, covering 1541 to 1555.
        /// </summary>
        public static string GetString87()
        {
            return CachedStrings[87] ?? Decode(87, 1541, 15);
        }

        /// <summary>
        /// 2 bytes at 1556 and 1557.
        /// </summary>
        public static string GetString88()
        {
            return CachedStrings[88] ?? Decode(88, 1556, 2);
        }

        /// <summary>
        /// 5 bytes, 1558 to 1562, the first of four consecutive five-byte runs.
        /// </summary>
        public static string GetString89()
        {
            return CachedStrings[89] ?? Decode(89, 1558, 5);
        }

        /// <summary>
        /// 5 bytes, 1563 to 1567.
        /// </summary>
        public static string GetString90()
        {
            return CachedStrings[90] ?? Decode(90, 1563, 5);
        }

        /// <summary>
        /// 5 bytes, 1568 to 1572.
        /// </summary>
        public static string GetString91()
        {
            return CachedStrings[91] ?? Decode(91, 1568, 5);
        }

        /// <summary>
        /// 5 bytes, 1573 to 1577; 1558 + 4 × 5 = 1578 is where GetString93 begins.
        /// </summary>
        public static string GetString92()
        {
            return CachedStrings[92] ?? Decode(92, 1573, 5);
        }

        /// <summary>
        /// 25 bytes from 1578 to 1602.
        /// </summary>
        public static string GetString93()
        {
            return CachedStrings[93] ?? Decode(93, 1578, 25);
        }

        /// <summary>
        /// One byte at 1603.
        /// </summary>
        public static string GetString94()
        {
            return CachedStrings[94] ?? Decode(94, 1603, 1);
        }

        /// <summary>
        /// One byte at 1604.
        /// </summary>
        public static string GetString95()
        {
            return CachedStrings[95] ?? Decode(95, 1604, 1);
        }

        /// <summary>
        /// 3 bytes, 1605 to 1607.
        /// </summary>
        public static string GetString96()
        {
            return CachedStrings[96] ?? Decode(96, 1605, 3);
        }

        /// <summary>
        /// One byte at 1608.
        /// </summary>
        public static string GetString97()
        {
            return CachedStrings[97] ?? Decode(97, 1608, 1);
        }

        /// <summary>
        /// One byte at 1609.
        /// </summary>
        public static string GetString98()
        {
            return CachedStrings[98] ?? Decode(98, 1609, 1);
        }

        /// <summary>
        /// One byte at 1610.
        /// </summary>
        public static string GetString99()
        {
            return CachedStrings[99] ?? Decode(99, 1610, 1);
        }

        /// <summary>
        /// 3 bytes, 1611 to 1613.
        /// </summary>
        public static string GetString100()
        {
            return CachedStrings[100] ?? Decode(100, 1611, 3);
        }

        /// <summary>
        /// 3 bytes, 1614 to 1616.
        /// </summary>
        public static string GetString101()
        {
            return CachedStrings[101] ?? Decode(101, 1614, 3);
        }

        /// <summary>
        /// 38 bytes from 1617 to 1654.
        /// </summary>
        public static string GetString102()
        {
            return CachedStrings[102] ?? Decode(102, 1617, 38);
        }

        /// <summary>
        /// 10 bytes, 1655 to 1664.
        /// </summary>
        public static string GetString103()
        {
            return CachedStrings[103] ?? Decode(103, 1655, 10);
        }

        /// <summary>
        /// 2 bytes at 1665 and 1666.
        /// </summary>
        public static string GetString104()
        {
            return CachedStrings[104] ?? Decode(104, 1665, 2);
        }

        /// <summary>
        /// 3 bytes, 1667 to 1669.
        /// </summary>
        public static string GetString105()
        {
            return CachedStrings[105] ?? Decode(105, 1667, 3);
        }

        /// <summary>
        /// 2 bytes, 1670 and 1671.
        /// </summary>
        public static string GetString106()
        {
            return CachedStrings[106] ?? Decode(106, 1670, 2);
        }

        /// <summary>
        /// 2 bytes, 1672 and 1673.
        /// </summary>
        public static string GetString107()
        {
            return CachedStrings[107] ?? Decode(107, 1672, 2);
        }

        /// <summary>
        /// 8 bytes, 1674 to 1681.
        /// </summary>
        public static string GetString108()
        {
            return CachedStrings[108] ?? Decode(108, 1674, 8);
        }

        /// <summary>
        /// 2 bytes, 1682 and 1683.
        /// </summary>
        public static string GetString109()
        {
            return CachedStrings[109] ?? Decode(109, 1682, 2);
        }

        /// <summary>
        /// 2 bytes, 1684 and 1685.
        /// </summary>
        public static string GetString110()
        {
            return CachedStrings[110] ?? Decode(110, 1684, 2);
        }

        /// <summary>
        /// One byte at 1686.
        /// </summary>
        public static string GetString111()
        {
            return CachedStrings[111] ?? Decode(111, 1686, 1);
        }

        /// <summary>
        /// One byte at 1687.
        /// </summary>
        public static string GetString112()
        {
            return CachedStrings[112] ?? Decode(112, 1687, 1);
        }

        /// <summary>
        /// 2 bytes, 1688 and 1689.
        /// </summary>
        public static string GetString113()
        {
            return CachedStrings[113] ?? Decode(113, 1688, 2);
        }

        /// <summary>
        /// 7 bytes from 1690 to 1696.
        /// </summary>
        public static string GetString114()
        {
            return CachedStrings[114] ?? Decode(114, 1690, 7);
        }

        /// <summary>
        /// 2 bytes at 1697, the first of eight two-byte runs that end at 1712, since 1697 + 8 × 2 =
        /// 1713.
        /// </summary>
        public static string GetString115()
        {
            return CachedStrings[115] ?? Decode(115, 1697, 2);
        }

        /// <summary>
        /// 2 bytes, 1699 and 1700.
        /// </summary>
        public static string GetString116()
        {
            return CachedStrings[116] ?? Decode(116, 1699, 2);
        }

        /// <summary>
        /// 2 bytes, 1701 and 1702.
        /// </summary>
        public static string GetString117()
        {
            return CachedStrings[117] ?? Decode(117, 1701, 2);
        }

        /// <summary>
        /// 2 bytes, 1703 and 1704.
        /// </summary>
        public static string GetString118()
        {
            return CachedStrings[118] ?? Decode(118, 1703, 2);
        }

        /// <summary>
        /// 2 bytes, 1705 and 1706.
        /// </summary>
        public static string GetString119()
        {
            return CachedStrings[119] ?? Decode(119, 1705, 2);
        }

        /// <summary>
        /// 2 bytes, 1707 and 1708.
        /// </summary>
        public static string GetString120()
        {
            return CachedStrings[120] ?? Decode(120, 1707, 2);
        }

        /// <summary>
        /// 2 bytes, 1709 and 1710.
        /// </summary>
        public static string GetString121()
        {
            return CachedStrings[121] ?? Decode(121, 1709, 2);
        }

        /// <summary>
        /// 2 bytes, 1711 and 1712, the last of the eight.
        /// </summary>
        public static string GetString122()
        {
            return CachedStrings[122] ?? Decode(122, 1711, 2);
        }

        /// <summary>
        /// 10 bytes from 1713 to 1722.
        /// </summary>
        public static string GetString123()
        {
            return CachedStrings[123] ?? Decode(123, 1713, 10);
        }

        /// <summary>
        /// 4 bytes, 1723 to 1726.
        /// </summary>
        public static string GetString124()
        {
            return CachedStrings[124] ?? Decode(124, 1723, 4);
        }

        /// <summary>
        /// 5 bytes, 1727 to 1731.
        /// </summary>
        public static string GetString125()
        {
            return CachedStrings[125] ?? Decode(125, 1727, 5);
        }

        /// <summary>
        /// 3 bytes, 1732 to 1734.
        /// </summary>
        public static string GetString126()
        {
            return CachedStrings[126] ?? Decode(126, 1732, 3);
        }

        /// <summary>
        /// 24 bytes from 1735 to 1758.
        /// </summary>
        public static string GetString127()
        {
            return CachedStrings[127] ?? Decode(127, 1735, 24);
        }

        /// <summary>
        /// 12 bytes, 1759 to 1770.
        /// </summary>
        public static string GetString128()
        {
            return CachedStrings[128] ?? Decode(128, 1759, 12);
        }

        /// <summary>
        /// 14 bytes, 1771 to 1784.
        /// </summary>
        public static string GetString129()
        {
            return CachedStrings[129] ?? Decode(129, 1771, 14);
        }

        /// <summary>
        /// 6 bytes, 1785 to 1790.
        /// </summary>
        public static string GetString130()
        {
            return CachedStrings[130] ?? Decode(130, 1785, 6);
        }

        /// <summary>
        /// 5 bytes, 1791 to 1795.
        /// </summary>
        public static string GetString131()
        {
            return CachedStrings[131] ?? Decode(131, 1791, 5);
        }

        /// <summary>
        /// 15 bytes from 1796 to 1810.
        /// </summary>
        public static string GetString132()
        {
            return CachedStrings[132] ?? Decode(132, 1796, 15);
        }

        /// <summary>
        /// 7 bytes, 1811 to 1817.
        /// </summary>
        public static string GetString133()
        {
            return CachedStrings[133] ?? Decode(133, 1811, 7);
        }

        /// <summary>
        /// 7 bytes, 1818 to 1824.
        /// </summary>
        public static string GetString134()
        {
            return CachedStrings[134] ?? Decode(134, 1818, 7);
        }

        /// <summary>
        /// 27 bytes from 1825 to 1851.
        /// </summary>
        public static string GetString135()
        {
            return CachedStrings[135] ?? Decode(135, 1825, 27);
        }

        /// <summary>
        /// One byte at 1852.
        /// </summary>
        public static string GetString136()
        {
            return CachedStrings[136] ?? Decode(136, 1852, 1);
        }

        /// <summary>
        /// 25 bytes, 1853 to 1877.
        /// </summary>
        public static string GetString137()
        {
            return CachedStrings[137] ?? Decode(137, 1853, 25);
        }

        /// <summary>
        /// 3 bytes, 1878 to 1880.
        /// </summary>
        public static string GetString138()
        {
            return CachedStrings[138] ?? Decode(138, 1878, 3);
        }

        /// <summary>
        /// One byte at 1881.
        /// </summary>
        public static string GetString139()
        {
            return CachedStrings[139] ?? Decode(139, 1881, 1);
        }

        /// <summary>
        /// 11 bytes from 1882 to 1892.
        /// </summary>
        public static string GetString140()
        {
            return CachedStrings[140] ?? Decode(140, 1882, 11);
        }

        /// <summary>
        /// 14 bytes, 1893 to 1906.
        /// </summary>
        public static string GetString141()
        {
            return CachedStrings[141] ?? Decode(141, 1893, 14);
        }

        /// <summary>
        /// 17 bytes, 1907 to 1923.
        /// </summary>
        public static string GetString142()
        {
            return CachedStrings[142] ?? Decode(142, 1907, 17);
        }

        /// <summary>
        /// 11 bytes, 1924 to 1934.
        /// </summary>
        public static string GetString143()
        {
            return CachedStrings[143] ?? Decode(143, 1924, 11);
        }

        /// <summary>
        /// 11 bytes, 1935 to 1945.
        /// </summary>
        public static string GetString144()
        {
            return CachedStrings[144] ?? Decode(144, 1935, 11);
        }

        /// <summary>
        /// 16 bytes, 1946 to 1961.
        /// </summary>
        public static string GetString145()
        {
            return CachedStrings[145] ?? Decode(145, 1946, 16);
        }

        /// <summary>
        /// 9 bytes, 1962 to 1970.
        /// </summary>
        public static string GetString146()
        {
            return CachedStrings[146] ?? Decode(146, 1962, 9);
        }

        /// <summary>
        /// 12 bytes, 1971 to 1982.
        /// </summary>
        public static string GetString147()
        {
            return CachedStrings[147] ?? Decode(147, 1971, 12);
        }

        /// <summary>
        /// 15 bytes, 1983 to 1997.
        /// </summary>
        public static string GetString148()
        {
            return CachedStrings[148] ?? Decode(148, 1983, 15);
        }

        /// <summary>
        /// 9 bytes, 1998 to 2006.
        /// </summary>
        public static string GetString149()
        {
            return CachedStrings[149] ?? Decode(149, 1998, 9);
        }

        /// <summary>
        /// 9 bytes, 2007 to 2015.
        /// </summary>
        public static string GetString150()
        {
            return CachedStrings[150] ?? Decode(150, 2007, 9);
        }

        /// <summary>
        /// 14 bytes, 2016 to 2029.
        /// </summary>
        public static string GetString151()
        {
            return CachedStrings[151] ?? Decode(151, 2016, 14);
        }

        /// <summary>
        /// 11 bytes, 2030 to 2040.
        /// </summary>
        public static string GetString152()
        {
            return CachedStrings[152] ?? Decode(152, 2030, 11);
        }

        /// <summary>
        /// 22 bytes from 2041 to 2062.
        /// </summary>
        public static string GetString153()
        {
            return CachedStrings[153] ?? Decode(153, 2041, 22);
        }

        /// <summary>
        /// 11 bytes, 2063 to 2073.
        /// </summary>
        public static string GetString154()
        {
            return CachedStrings[154] ?? Decode(154, 2063, 11);
        }

        /// <summary>
        /// 11 bytes, 2074 to 2084.
        /// </summary>
        public static string GetString155()
        {
            return CachedStrings[155] ?? Decode(155, 2074, 11);
        }

        /// <summary>
        /// 13 bytes, 2085 to 2097.
        /// </summary>
        public static string GetString156()
        {
            return CachedStrings[156] ?? Decode(156, 2085, 13);
        }

        /// <summary>
        /// 12 bytes, 2098 to 2109.
        /// </summary>
        public static string GetString157()
        {
            return CachedStrings[157] ?? Decode(157, 2098, 12);
        }

        /// <summary>
        /// 12 bytes, 2110 to 2121.
        /// </summary>
        public static string GetString158()
        {
            return CachedStrings[158] ?? Decode(158, 2110, 12);
        }

        /// <summary>
        /// 21 bytes from 2122 to 2142.
        /// </summary>
        public static string GetString159()
        {
            return CachedStrings[159] ?? Decode(159, 2122, 21);
        }

        /// <summary>
        /// 12 bytes, 2143 to 2154.
        /// </summary>
        public static string GetString160()
        {
            return CachedStrings[160] ?? Decode(160, 2143, 12);
        }

        /// <summary>
        /// 12 bytes, 2155 to 2166.
        /// </summary>
        public static string GetString161()
        {
            return CachedStrings[161] ?? Decode(161, 2155, 12);
        }

        /// <summary>
        /// 14 bytes, 2167 to 2180.
        /// </summary>
        public static string GetString162()
        {
            return CachedStrings[162] ?? Decode(162, 2167, 14);
        }

        /// <summary>
        /// 8 bytes at 2181, the first of three eight-byte runs.
        /// </summary>
        public static string GetString163()
        {
            return CachedStrings[163] ?? Decode(163, 2181, 8);
        }

        /// <summary>
        /// 8 bytes, 2189 to 2196.
        /// </summary>
        public static string GetString164()
        {
            return CachedStrings[164] ?? Decode(164, 2189, 8);
        }

        /// <summary>
        /// 8 bytes, 2197 to 2204.
        /// </summary>
        public static string GetString165()
        {
            return CachedStrings[165] ?? Decode(165, 2197, 8);
        }

        /// <summary>
        /// 11 bytes, 2205 to 2215.
        /// </summary>
        public static string GetString166()
        {
            return CachedStrings[166] ?? Decode(166, 2205, 11);
        }

        /// <summary>
        /// 10 bytes, 2216 to 2225.
        /// </summary>
        public static string GetString167()
        {
            return CachedStrings[167] ?? Decode(167, 2216, 10);
        }

        /// <summary>
        /// 2 bytes, 2226 and 2227.
        /// </summary>
        public static string GetString168()
        {
            return CachedStrings[168] ?? Decode(168, 2226, 2);
        }

        /// <summary>
        /// 2 bytes, 2228 and 2229.
        /// </summary>
        public static string GetString169()
        {
            return CachedStrings[169] ?? Decode(169, 2228, 2);
        }

        /// <summary>
        /// 2 bytes, 2230 and 2231.
        /// </summary>
        public static string GetString170()
        {
            return CachedStrings[170] ?? Decode(170, 2230, 2);
        }

        /// <summary>
        /// 19 bytes from 2232 to 2250.
        /// </summary>
        public static string GetString171()
        {
            return CachedStrings[171] ?? Decode(171, 2232, 19);
        }

        /// <summary>
        /// 10 bytes, 2251 to 2260.
        /// </summary>
        public static string GetString172()
        {
            return CachedStrings[172] ?? Decode(172, 2251, 10);
        }

        /// <summary>
        /// 5 bytes, 2261 to 2265.
        /// </summary>
        public static string GetString173()
        {
            return CachedStrings[173] ?? Decode(173, 2261, 5);
        }

        /// <summary>
        /// 6 bytes, 2266 to 2271.
        /// </summary>
        public static string GetString174()
        {
            return CachedStrings[174] ?? Decode(174, 2266, 6);
        }

        /// <summary>
        /// 2 bytes, 2272 and 2273.
        /// </summary>
        public static string GetString175()
        {
            return CachedStrings[175] ?? Decode(175, 2272, 2);
        }

        /// <summary>
        /// 11 bytes, 2274 to 2284.
        /// </summary>
        public static string GetString176()
        {
            return CachedStrings[176] ?? Decode(176, 2274, 11);
        }

        /// <summary>
        /// 12 bytes, 2285 to 2296.
        /// </summary>
        public static string GetString177()
        {
            return CachedStrings[177] ?? Decode(177, 2285, 12);
        }

        /// <summary>
        /// 11 bytes, 2297 to 2307.
        /// </summary>
        public static string GetString178()
        {
            return CachedStrings[178] ?? Decode(178, 2297, 11);
        }

        /// <summary>
        /// 5 bytes, 2308 to 2312.
        /// </summary>
        public static string GetString179()
        {
            return CachedStrings[179] ?? Decode(179, 2308, 5);
        }

        /// <summary>
        /// 6 bytes, 2313 to 2318.
        /// </summary>
        public static string GetString180()
        {
            return CachedStrings[180] ?? Decode(180, 2313, 6);
        }

        /// <summary>
        /// 5 bytes, 2319 to 2323.
        /// </summary>
        public static string GetString181()
        {
            return CachedStrings[181] ?? Decode(181, 2319, 5);
        }

        /// <summary>
        /// 5 bytes, 2324 to 2328.
        /// </summary>
        public static string GetString182()
        {
            return CachedStrings[182] ?? Decode(182, 2324, 5);
        }

        /// <summary>
        /// 9 bytes, 2329 to 2337.
        /// </summary>
        public static string GetString183()
        {
            return CachedStrings[183] ?? Decode(183, 2329, 9);
        }

        /// <summary>
        /// 9 bytes, 2338 to 2346.
        /// </summary>
        public static string GetString184()
        {
            return CachedStrings[184] ?? Decode(184, 2338, 9);
        }

        /// <summary>
        /// 8 bytes, 2347 to 2354.
        /// </summary>
        public static string GetString185()
        {
            return CachedStrings[185] ?? Decode(185, 2347, 8);
        }

        /// <summary>
        /// 9 bytes, 2355 to 2363.
        /// </summary>
        public static string GetString186()
        {
            return CachedStrings[186] ?? Decode(186, 2355, 9);
        }

        /// <summary>
        /// 2 bytes, 2364 and 2365.
        /// </summary>
        public static string GetString187()
        {
            return CachedStrings[187] ?? Decode(187, 2364, 2);
        }

        /// <summary>
        /// 2 bytes, 2366 and 2367.
        /// </summary>
        public static string GetString188()
        {
            return CachedStrings[188] ?? Decode(188, 2366, 2);
        }

        /// <summary>
        /// 8 bytes, 2368 to 2375.
        /// </summary>
        public static string GetString189()
        {
            return CachedStrings[189] ?? Decode(189, 2368, 8);
        }

        /// <summary>
        /// 9 bytes, 2376 to 2384.
        /// </summary>
        public static string GetString190()
        {
            return CachedStrings[190] ?? Decode(190, 2376, 9);
        }

        /// <summary>
        /// 12 bytes, 2385 to 2396.
        /// </summary>
        public static string GetString191()
        {
            return CachedStrings[191] ?? Decode(191, 2385, 12);
        }

        /// <summary>
        /// 15 bytes, 2397 to 2411.
        /// </summary>
        public static string GetString192()
        {
            return CachedStrings[192] ?? Decode(192, 2397, 15);
        }

        /// <summary>
        /// 9 bytes, 2412 to 2420.
        /// </summary>
        public static string GetString193()
        {
            return CachedStrings[193] ?? Decode(193, 2412, 9);
        }

        /// <summary>
        /// 9 bytes, 2421 to 2429.
        /// </summary>
        public static string GetString194()
        {
            return CachedStrings[194] ?? Decode(194, 2421, 9);
        }

        /// <summary>
        /// 10 bytes, 2430 to 2439.
        /// </summary>
        public static string GetString195()
        {
            return CachedStrings[195] ?? Decode(195, 2430, 10);
        }

        /// <summary>
        /// 3 bytes, 2440 to 2442.
        /// </summary>
        public static string GetString196()
        {
            return CachedStrings[196] ?? Decode(196, 2440, 3);
        }

        /// <summary>
        /// 2 bytes, 2443 and 2444.
        /// </summary>
        public static string GetString197()
        {
            return CachedStrings[197] ?? Decode(197, 2443, 2);
        }

        /// <summary>
        /// 2 bytes, 2445 and 2446.
        /// </summary>
        public static string GetString198()
        {
            return CachedStrings[198] ?? Decode(198, 2445, 2);
        }

        /// <summary>
        /// 2 bytes, 2447 and 2448.
        /// </summary>
        public static string GetString199()
        {
            return CachedStrings[199] ?? Decode(199, 2447, 2);
        }

        /// <summary>
        /// 11 bytes, 2449 to 2459.
        /// </summary>
        public static string GetString200()
        {
            return CachedStrings[200] ?? Decode(200, 2449, 11);
        }

        /// <summary>
        /// 6 bytes, 2460 to 2465.
        /// </summary>
        public static string GetString201()
        {
            return CachedStrings[201] ?? Decode(201, 2460, 6);
        }

        /// <summary>
        /// 4 bytes, 2466 to 2469.
        /// </summary>
        public static string GetString202()
        {
            return CachedStrings[202] ?? Decode(202, 2466, 4);
        }

        /// <summary>
        /// 2 bytes, 2470 and 2471.
        /// </summary>
        public static string GetString203()
        {
            return CachedStrings[203] ?? Decode(203, 2470, 2);
        }

        /// <summary>
        /// 4 bytes at 2472, followed by two more four-byte runs.
        /// </summary>
        public static string GetString204()
        {
            return CachedStrings[204] ?? Decode(204, 2472, 4);
        }

        /// <summary>
        /// 4 bytes, 2476 to 2479.
        /// </summary>
        public static string GetString205()
        {
            return CachedStrings[205] ?? Decode(205, 2476, 4);
        }

        /// <summary>
        /// 4 bytes, 2480 to 2483.
        /// </summary>
        public static string GetString206()
        {
            return CachedStrings[206] ?? Decode(206, 2480, 4);
        }

        /// <summary>
        /// 2 bytes, 2484 and 2485.
        /// </summary>
        public static string GetString207()
        {
            return CachedStrings[207] ?? Decode(207, 2484, 2);
        }

        /// <summary>
        /// 10 bytes, 2486 to 2495.
        /// </summary>
        public static string GetString208()
        {
            return CachedStrings[208] ?? Decode(208, 2486, 10);
        }

        /// <summary>
        /// 3 bytes at 2496, the first of four three-byte runs that end at 2507.
        /// </summary>
        public static string GetString209()
        {
            return CachedStrings[209] ?? Decode(209, 2496, 3);
        }

        /// <summary>
        /// 3 bytes, 2499 to 2501.
        /// </summary>
        public static string GetString210()
        {
            return CachedStrings[210] ?? Decode(210, 2499, 3);
        }

        /// <summary>
        /// 3 bytes, 2502 to 2504.
        /// </summary>
        public static string GetString211()
        {
            return CachedStrings[211] ?? Decode(211, 2502, 3);
        }

        /// <summary>
        /// 3 bytes, 2505 to 2507.
        /// </summary>
        public static string GetString212()
        {
            return CachedStrings[212] ?? Decode(212, 2505, 3);
        }

        /// <summary>
        /// 17 bytes from 2508 to 2524.
        /// </summary>
        public static string GetString213()
        {
            return CachedStrings[213] ?? Decode(213, 2508, 17);
        }

        /// <summary>
        /// 8 bytes, 2525 to 2532.
        /// </summary>
        public static string GetString214()
        {
            return CachedStrings[214] ?? Decode(214, 2525, 8);
        }

        /// <summary>
        /// 3 bytes at 2533; four three-byte runs follow in a row, ending at 2544.
        /// </summary>
        public static string GetString215()
        {
            return CachedStrings[215] ?? Decode(215, 2533, 3);
        }

        /// <summary>
        /// 3 bytes, 2536 to 2538.
        /// </summary>
        public static string GetString216()
        {
            return CachedStrings[216] ?? Decode(216, 2536, 3);
        }

        /// <summary>
        /// 3 bytes, 2539 to 2541.
        /// </summary>
        public static string GetString217()
        {
            return CachedStrings[217] ?? Decode(217, 2539, 3);
        }

        /// <summary>
        /// 3 bytes, 2542 to 2544.
        /// </summary>
        public static string GetString218()
        {
            return CachedStrings[218] ?? Decode(218, 2542, 3);
        }

        /// <summary>
        /// 4 bytes, 2545 to 2548.
        /// </summary>
        public static string GetString219()
        {
            return CachedStrings[219] ?? Decode(219, 2545, 4);
        }

        /// <summary>
        /// 4 bytes, 2549 to 2552.
        /// </summary>
        public static string GetString220()
        {
            return CachedStrings[220] ?? Decode(220, 2549, 4);
        }

        /// <summary>
        /// 5 bytes, 2553 to 2557.
        /// </summary>
        public static string GetString221()
        {
            return CachedStrings[221] ?? Decode(221, 2553, 5);
        }

        /// <summary>
        /// 3 bytes at 2558, the first of five three-byte runs covering 2558 to 2572.
        /// </summary>
        public static string GetString222()
        {
            return CachedStrings[222] ?? Decode(222, 2558, 3);
        }

        /// <summary>
        /// 3 bytes, 2561 to 2563.
        /// </summary>
        public static string GetString223()
        {
            return CachedStrings[223] ?? Decode(223, 2561, 3);
        }

        /// <summary>
        /// 3 bytes, 2564 to 2566.
        /// </summary>
        public static string GetString224()
        {
            return CachedStrings[224] ?? Decode(224, 2564, 3);
        }

        /// <summary>
        /// 3 bytes, 2567 to 2569.
        /// </summary>
        public static string GetString225()
        {
            return CachedStrings[225] ?? Decode(225, 2567, 3);
        }

        /// <summary>
        /// 3 bytes, 2570 to 2572.
        /// </summary>
        public static string GetString226()
        {
            return CachedStrings[226] ?? Decode(226, 2570, 3);
        }

        /// <summary>
        /// 4 bytes, 2573 to 2576.
        /// </summary>
        public static string GetString227()
        {
            return CachedStrings[227] ?? Decode(227, 2573, 4);
        }

        /// <summary>
        /// 4 bytes, 2577 to 2580.
        /// </summary>
        public static string GetString228()
        {
            return CachedStrings[228] ?? Decode(228, 2577, 4);
        }

        /// <summary>
        /// 5 bytes, 2581 to 2585.
        /// </summary>
        public static string GetString229()
        {
            return CachedStrings[229] ?? Decode(229, 2581, 5);
        }

        /// <summary>
        /// 2 bytes, 2586 and 2587.
        /// </summary>
        public static string GetString230()
        {
            return CachedStrings[230] ?? Decode(230, 2586, 2);
        }

        /// <summary>
        /// 4 bytes, 2588 to 2591.
        /// </summary>
        public static string GetString231()
        {
            return CachedStrings[231] ?? Decode(231, 2588, 4);
        }

        /// <summary>
        /// 4 bytes, 2592 to 2595.
        /// </summary>
        public static string GetString232()
        {
            return CachedStrings[232] ?? Decode(232, 2592, 4);
        }

        /// <summary>
        /// 3 bytes, 2596 to 2598.
        /// </summary>
        public static string GetString233()
        {
            return CachedStrings[233] ?? Decode(233, 2596, 3);
        }

        /// <summary>
        /// 5 bytes, 2599 to 2603.
        /// </summary>
        public static string GetString234()
        {
            return CachedStrings[234] ?? Decode(234, 2599, 5);
        }

        /// <summary>
        /// 5 bytes, 2604 to 2608.
        /// </summary>
        public static string GetString235()
        {
            return CachedStrings[235] ?? Decode(235, 2604, 5);
        }

        /// <summary>
        /// 2 bytes, 2609 and 2610. From GetString230 through GetString248 the run lengths follow a
        /// 2, 4, 4, 3, 5, 5 cycle.
        /// </summary>
        public static string GetString236()
        {
            return CachedStrings[236] ?? Decode(236, 2609, 2);
        }

        /// <summary>
        /// 4 bytes, 2611 to 2614.
        /// </summary>
        public static string GetString237()
        {
            return CachedStrings[237] ?? Decode(237, 2611, 4);
        }

        /// <summary>
        /// 4 bytes, 2615 to 2618.
        /// </summary>
        public static string GetString238()
        {
            return CachedStrings[238] ?? Decode(238, 2615, 4);
        }

        /// <summary>
        /// 3 bytes, 2619 to 2621.
        /// </summary>
        public static string GetString239()
        {
            return CachedStrings[239] ?? Decode(239, 2619, 3);
        }

        /// <summary>
        /// 5 bytes, 2622 to 2626.
        /// </summary>
        public static string GetString240()
        {
            return CachedStrings[240] ?? Decode(240, 2622, 5);
        }

        /// <summary>
        /// 5 bytes, 2627 to 2631.
        /// </summary>
        public static string GetString241()
        {
            return CachedStrings[241] ?? Decode(241, 2627, 5);
        }

        /// <summary>
        /// 2 bytes, 2632 and 2633.
        /// </summary>
        public static string GetString242()
        {
            return CachedStrings[242] ?? Decode(242, 2632, 2);
        }

        /// <summary>
        /// 4 bytes, 2634 to 2637.
        /// </summary>
        public static string GetString243()
        {
            return CachedStrings[243] ?? Decode(243, 2634, 4);
        }

        /// <summary>
        /// 4 bytes, 2638 to 2641.
        /// </summary>
        public static string GetString244()
        {
            return CachedStrings[244] ?? Decode(244, 2638, 4);
        }

        /// <summary>
        /// 3 bytes, 2642 to 2644.
        /// </summary>
        public static string GetString245()
        {
            return CachedStrings[245] ?? Decode(245, 2642, 3);
        }

        /// <summary>
        /// 5 bytes, 2645 to 2649.
        /// </summary>
        public static string GetString246()
        {
            return CachedStrings[246] ?? Decode(246, 2645, 5);
        }

        /// <summary>
        /// 5 bytes, 2650 to 2654.
        /// </summary>
        public static string GetString247()
        {
            return CachedStrings[247] ?? Decode(247, 2650, 5);
        }

        /// <summary>
        /// 6 bytes, 2655 to 2660, breaking the 2, 4, 4, 3, 5, 5 cycle.
        /// </summary>
        public static string GetString248()
        {
            return CachedStrings[248] ?? Decode(248, 2655, 6);
        }

        /// <summary>
        /// 4 bytes, 2661 to 2664.
        /// </summary>
        public static string GetString249()
        {
            return CachedStrings[249] ?? Decode(249, 2661, 4);
        }

        /// <summary>
        /// 12 bytes, 2665 to 2676.
        /// </summary>
        public static string GetString250()
        {
            return CachedStrings[250] ?? Decode(250, 2665, 12);
        }

        /// <summary>
        /// 12 bytes, 2677 to 2688.
        /// </summary>
        public static string GetString251()
        {
            return CachedStrings[251] ?? Decode(251, 2677, 12);
        }

        /// <summary>
        /// 13 bytes, 2689 to 2701.
        /// </summary>
        public static string GetString252()
        {
            return CachedStrings[252] ?? Decode(252, 2689, 13);
        }

        /// <summary>
        /// 13 bytes, 2702 to 2714.
        /// </summary>
        public static string GetString253()
        {
            return CachedStrings[253] ?? Decode(253, 2702, 13);
        }

        /// <summary>
        /// 15 bytes, 2715 to 2729.
        /// </summary>
        public static string GetString254()
        {
            return CachedStrings[254] ?? Decode(254, 2715, 15);
        }

        /// <summary>
        /// 11 bytes, 2730 to 2740.
        /// </summary>
        public static string GetString255()
        {
            return CachedStrings[255] ?? Decode(255, 2730, 11);
        }

        /// <summary>
        /// 12 bytes, 2741 to 2752.
        /// </summary>
        public static string GetString256()
        {
            return CachedStrings[256] ?? Decode(256, 2741, 12);
        }

        /// <summary>
        /// 3 bytes, 2753 to 2755.
        /// </summary>
        public static string GetString257()
        {
            return CachedStrings[257] ?? Decode(257, 2753, 3);
        }

        /// <summary>
        /// 10 bytes, 2756 to 2765.
        /// </summary>
        public static string GetString258()
        {
            return CachedStrings[258] ?? Decode(258, 2756, 10);
        }

        /// <summary>
        /// 8 bytes, 2766 to 2773.
        /// </summary>
        public static string GetString259()
        {
            return CachedStrings[259] ?? Decode(259, 2766, 8);
        }

        /// <summary>
        /// 12 bytes, 2774 to 2785.
        /// </summary>
        public static string GetString260()
        {
            return CachedStrings[260] ?? Decode(260, 2774, 12);
        }

        /// <summary>
        /// 15 bytes, 2786 to 2800.
        /// </summary>
        public static string GetString261()
        {
            return CachedStrings[261] ?? Decode(261, 2786, 15);
        }

        /// <summary>
        /// 9 bytes, 2801 to 2809.
        /// </summary>
        public static string GetString262()
        {
            return CachedStrings[262] ?? Decode(262, 2801, 9);
        }

        /// <summary>
        /// 10 bytes, 2810 to 2819.
        /// </summary>
        public static string GetString263()
        {
            return CachedStrings[263] ?? Decode(263, 2810, 10);
        }

        /// <summary>
        /// 10 bytes, 2820 to 2829.
        /// </summary>
        public static string GetString264()
        {
            return CachedStrings[264] ?? Decode(264, 2820, 10);
        }

        /// <summary>
        /// 8 bytes, 2830 to 2837.
        /// </summary>
        public static string GetString265()
        {
            return CachedStrings[265] ?? Decode(265, 2830, 8);
        }

        /// <summary>
        /// 8 bytes, 2838 to 2845.
        /// </summary>
        public static string GetString266()
        {
            return CachedStrings[266] ?? Decode(266, 2838, 8);
        }

        /// <summary>
        /// 5 bytes, 2846 to 2850.
        /// </summary>
        public static string GetString267()
        {
            return CachedStrings[267] ?? Decode(267, 2846, 5);
        }

        /// <summary>
        /// 6 bytes, 2851 to 2856.
        /// </summary>
        public static string GetString268()
        {
            return CachedStrings[268] ?? Decode(268, 2851, 6);
        }

        /// <summary>
        /// 13 bytes, 2857 to 2869.
        /// </summary>
        public static string GetString269()
        {
            return CachedStrings[269] ?? Decode(269, 2857, 13);
        }

        /// <summary>
        /// 2 bytes at 2870, the first of six two-byte runs; 2870 + 6 × 2 = 2882.
        /// </summary>
        public static string GetString270()
        {
            return CachedStrings[270] ?? Decode(270, 2870, 2);
        }

        /// <summary>
        /// 2 bytes, 2872 and 2873.
        /// </summary>
        public static string GetString271()
        {
            return CachedStrings[271] ?? Decode(271, 2872, 2);
        }

        /// <summary>
        /// 2 bytes, 2874 and 2875.
        /// </summary>
        public static string GetString272()
        {
            return CachedStrings[272] ?? Decode(272, 2874, 2);
        }

        /// <summary>
        /// 2 bytes, 2876 and 2877.
        /// </summary>
        public static string GetString273()
        {
            return CachedStrings[273] ?? Decode(273, 2876, 2);
        }

        /// <summary>
        /// 2 bytes, 2878 and 2879.
        /// </summary>
        public static string GetString274()
        {
            return CachedStrings[274] ?? Decode(274, 2878, 2);
        }

        /// <summary>
        /// 2 bytes, 2880 and 2881.
        /// </summary>
        public static string GetString275()
        {
            return CachedStrings[275] ?? Decode(275, 2880, 2);
        }

        /// <summary>
        /// One byte at 2882.
        /// </summary>
        public static string GetString276()
        {
            return CachedStrings[276] ?? Decode(276, 2882, 1);
        }

        /// <summary>
        /// 11 bytes, 2883 to 2893.
        /// </summary>
        public static string GetString277()
        {
            return CachedStrings[277] ?? Decode(277, 2883, 11);
        }

        /// <summary>
        /// 11 bytes, 2894 to 2904.
        /// </summary>
        public static string GetString278()
        {
            return CachedStrings[278] ?? Decode(278, 2894, 11);
        }

        /// <summary>
        /// 10 bytes, 2905 to 2914.
        /// </summary>
        public static string GetString279()
        {
            return CachedStrings[279] ?? Decode(279, 2905, 10);
        }

        /// <summary>
        /// 19 bytes from 2915 to 2933.
        /// </summary>
        public static string GetString280()
        {
            return CachedStrings[280] ?? Decode(280, 2915, 19);
        }

        /// <summary>
        /// 12 bytes, 2934 to 2945.
        /// </summary>
        public static string GetString281()
        {
            return CachedStrings[281] ?? Decode(281, 2934, 12);
        }

        /// <summary>
        /// 3 bytes, 2946 to 2948.
        /// </summary>
        public static string GetString282()
        {
            return CachedStrings[282] ?? Decode(282, 2946, 3);
        }

        /// <summary>
        /// 2 bytes, 2949 and 2950.
        /// </summary>
        public static string GetString283()
        {
            return CachedStrings[283] ?? Decode(283, 2949, 2);
        }

        /// <summary>
        /// 3 bytes, 2951 to 2953.
        /// </summary>
        public static string GetString284()
        {
            return CachedStrings[284] ?? Decode(284, 2951, 3);
        }

        /// <summary>
        /// 3 bytes, 2954 to 2956.
        /// </summary>
        public static string GetString285()
        {
            return CachedStrings[285] ?? Decode(285, 2954, 3);
        }

        /// <summary>
        /// 10 bytes, 2957 to 2966.
        /// </summary>
        public static string GetString286()
        {
            return CachedStrings[286] ?? Decode(286, 2957, 10);
        }

        /// <summary>
        /// 9 bytes, 2967 to 2975.
        /// </summary>
        public static string GetString287()
        {
            return CachedStrings[287] ?? Decode(287, 2967, 9);
        }

        /// <summary>
        /// 8 bytes, 2976 to 2983.
        /// </summary>
        public static string GetString288()
        {
            return CachedStrings[288] ?? Decode(288, 2976, 8);
        }

        /// <summary>
        /// 5 bytes, 2984 to 2988.
        /// </summary>
        public static string GetString289()
        {
            return CachedStrings[289] ?? Decode(289, 2984, 5);
        }

        /// <summary>
        /// 4 bytes, 2989 to 2992.
        /// </summary>
        public static string GetString290()
        {
            return CachedStrings[290] ?? Decode(290, 2989, 4);
        }

        /// <summary>
        /// 19 bytes, 2993 to 3011.
        /// </summary>
        public static string GetString291()
        {
            return CachedStrings[291] ?? Decode(291, 2993, 19);
        }

        /// <summary>
        /// 17 bytes, 3012 to 3028.
        /// </summary>
        public static string GetString292()
        {
            return CachedStrings[292] ?? Decode(292, 3012, 17);
        }

        /// <summary>
        /// 8 bytes, 3029 to 3036.
        /// </summary>
        public static string GetString293()
        {
            return CachedStrings[293] ?? Decode(293, 3029, 8);
        }

        /// <summary>
        /// 5 bytes, 3037 to 3041.
        /// </summary>
        public static string GetString294()
        {
            return CachedStrings[294] ?? Decode(294, 3037, 5);
        }

        /// <summary>
        /// 6 bytes, 3042 to 3047.
        /// </summary>
        public static string GetString295()
        {
            return CachedStrings[295] ?? Decode(295, 3042, 6);
        }

        /// <summary>
        /// 7 bytes, 3048 to 3054.
        /// </summary>
        public static string GetString296()
        {
            return CachedStrings[296] ?? Decode(296, 3048, 7);
        }

        /// <summary>
        /// 12 bytes, 3055 to 3066.
        /// </summary>
        public static string GetString297()
        {
            return CachedStrings[297] ?? Decode(297, 3055, 12);
        }

        /// <summary>
        /// 5 bytes, 3067 to 3071.
        /// </summary>
        public static string GetString298()
        {
            return CachedStrings[298] ?? Decode(298, 3067, 5);
        }

        /// <summary>
        /// 3 bytes, 3072 to 3074.
        /// </summary>
        public static string GetString299()
        {
            return CachedStrings[299] ?? Decode(299, 3072, 3);
        }

        /// <summary>
        /// 2 bytes, 3075 and 3076.
        /// </summary>
        public static string GetString300()
        {
            return CachedStrings[300] ?? Decode(300, 3075, 2);
        }

        /// <summary>
        /// 17 bytes, 3077 to 3093.
        /// </summary>
        public static string GetString301()
        {
            return CachedStrings[301] ?? Decode(301, 3077, 17);
        }

        /// <summary>
        /// 16 bytes, 3094 to 3109.
        /// </summary>
        public static string GetString302()
        {
            return CachedStrings[302] ?? Decode(302, 3094, 16);
        }

        /// <summary>
        /// 9 bytes, 3110 to 3118.
        /// </summary>
        public static string GetString303()
        {
            return CachedStrings[303] ?? Decode(303, 3110, 9);
        }

        /// <summary>
        /// 24 bytes, 3119 to 3142.
        /// </summary>
        public static string GetString304()
        {
            return CachedStrings[304] ?? Decode(304, 3119, 24);
        }

        /// <summary>
        /// 14 bytes, 3143 to 3156.
        /// </summary>
        public static string GetString305()
        {
            return CachedStrings[305] ?? Decode(305, 3143, 14);
        }

        /// <summary>
        /// 5 bytes, 3157 to 3161.
        /// </summary>
        public static string GetString306()
        {
            return CachedStrings[306] ?? Decode(306, 3157, 5);
        }

        /// <summary>
        /// One byte at 3162.
        /// </summary>
        public static string GetString307()
        {
            return CachedStrings[307] ?? Decode(307, 3162, 1);
        }

        /// <summary>
        /// One byte at 3163.
        /// </summary>
        public static string GetString308()
        {
            return CachedStrings[308] ?? Decode(308, 3163, 1);
        }

        /// <summary>
        /// 13 bytes, 3164 to 3176.
        /// </summary>
        public static string GetString309()
        {
            return CachedStrings[309] ?? Decode(309, 3164, 13);
        }

        /// <summary>
        /// 6 bytes, 3177 to 3182.
        /// </summary>
        public static string GetString310()
        {
            return CachedStrings[310] ?? Decode(310, 3177, 6);
        }

        /// <summary>
        /// 13 bytes, 3183 to 3195.
        /// </summary>
        public static string GetString311()
        {
            return CachedStrings[311] ?? Decode(311, 3183, 13);
        }

        /// <summary>
        /// 6 bytes, 3196 to 3201.
        /// </summary>
        public static string GetString312()
        {
            return CachedStrings[312] ?? Decode(312, 3196, 6);
        }

        /// <summary>
        /// 5 bytes, 3202 to 3206.
        /// </summary>
        public static string GetString313()
        {
            return CachedStrings[313] ?? Decode(313, 3202, 5);
        }

        /// <summary>
        /// 5 bytes, 3207 to 3211.
        /// </summary>
        public static string GetString314()
        {
            return CachedStrings[314] ?? Decode(314, 3207, 5);
        }

        /// <summary>
        /// 13 bytes, 3212 to 3224.
        /// </summary>
        public static string GetString315()
        {
            return CachedStrings[315] ?? Decode(315, 3212, 13);
        }

        /// <summary>
        /// 14 bytes, 3225 to 3238.
        /// </summary>
        public static string GetString316()
        {
            return CachedStrings[316] ?? Decode(316, 3225, 14);
        }

        /// <summary>
        /// 13 bytes, 3239 to 3251.
        /// </summary>
        public static string GetString317()
        {
            return CachedStrings[317] ?? Decode(317, 3239, 13);
        }

        /// <summary>
        /// 14 bytes, 3252 to 3265.
        /// </summary>
        public static string GetString318()
        {
            return CachedStrings[318] ?? Decode(318, 3252, 14);
        }

        /// <summary>
        /// 5 bytes, 3266 to 3270.
        /// </summary>
        public static string GetString319()
        {
            return CachedStrings[319] ?? Decode(319, 3266, 5);
        }

        /// <summary>
        /// One byte at 3271.
        /// </summary>
        public static string GetString320()
        {
            return CachedStrings[320] ?? Decode(320, 3271, 1);
        }

        /// <summary>
        /// 3 bytes, 3272 to 3274.
        /// </summary>
        public static string GetString321()
        {
            return CachedStrings[321] ?? Decode(321, 3272, 3);
        }

        /// <summary>
        /// 3 bytes, 3275 to 3277.
        /// </summary>
        public static string GetString322()
        {
            return CachedStrings[322] ?? Decode(322, 3275, 3);
        }

        /// <summary>
        /// 2 bytes at 3278, opening eight two-byte runs that end at 3293, since 3278 + 16 = 3294.
        /// </summary>
        public static string GetString323()
        {
            return CachedStrings[323] ?? Decode(323, 3278, 2);
        }

        /// <summary>
        /// 2 bytes, 3280 and 3281.
        /// </summary>
        public static string GetString324()
        {
            return CachedStrings[324] ?? Decode(324, 3280, 2);
        }

        /// <summary>
        /// 2 bytes, 3282 and 3283.
        /// </summary>
        public static string GetString325()
        {
            return CachedStrings[325] ?? Decode(325, 3282, 2);
        }

        /// <summary>
        /// 2 bytes, 3284 and 3285.
        /// </summary>
        public static string GetString326()
        {
            return CachedStrings[326] ?? Decode(326, 3284, 2);
        }

        /// <summary>
        /// 2 bytes, 3286 and 3287.
        /// </summary>
        public static string GetString327()
        {
            return CachedStrings[327] ?? Decode(327, 3286, 2);
        }

        /// <summary>
        /// 2 bytes, 3288 and 3289.
        /// </summary>
        public static string GetString328()
        {
            return CachedStrings[328] ?? Decode(328, 3288, 2);
        }

        /// <summary>
        /// 2 bytes, 3290 and 3291.
        /// </summary>
        public static string GetString329()
        {
            return CachedStrings[329] ?? Decode(329, 3290, 2);
        }

        /// <summary>
        /// 2 bytes, 3292 and 3293.
        /// </summary>
        public static string GetString330()
        {
            return CachedStrings[330] ?? Decode(330, 3292, 2);
        }

        /// <summary>
        /// 3 bytes, 3294 to 3296.
        /// </summary>
        public static string GetString331()
        {
            return CachedStrings[331] ?? Decode(331, 3294, 3);
        }

        /// <summary>
        /// 3 bytes, 3297 to 3299.
        /// </summary>
        public static string GetString332()
        {
            return CachedStrings[332] ?? Decode(332, 3297, 3);
        }

        /// <summary>
        /// 3 bytes, 3300 to 3302.
        /// </summary>
        public static string GetString333()
        {
            return CachedStrings[333] ?? Decode(333, 3300, 3);
        }

        /// <summary>
        /// 2 bytes at 3303, the first of five two-byte runs ending at 3312.
        /// </summary>
        public static string GetString334()
        {
            return CachedStrings[334] ?? Decode(334, 3303, 2);
        }

        /// <summary>
        /// 2 bytes, 3305 and 3306.
        /// </summary>
        public static string GetString335()
        {
            return CachedStrings[335] ?? Decode(335, 3305, 2);
        }

        /// <summary>
        /// 2 bytes, 3307 and 3308.
        /// </summary>
        public static string GetString336()
        {
            return CachedStrings[336] ?? Decode(336, 3307, 2);
        }

        /// <summary>
        /// 2 bytes, 3309 and 3310.
        /// </summary>
        public static string GetString337()
        {
            return CachedStrings[337] ?? Decode(337, 3309, 2);
        }

        /// <summary>
        /// 2 bytes, 3311 and 3312.
        /// </summary>
        public static string GetString338()
        {
            return CachedStrings[338] ?? Decode(338, 3311, 2);
        }

        /// <summary>
        /// 7 bytes, 3313 to 3319.
        /// </summary>
        public static string GetString339()
        {
            return CachedStrings[339] ?? Decode(339, 3313, 7);
        }

        /// <summary>
        /// 6 bytes, 3320 to 3325.
        /// </summary>
        public static string GetString340()
        {
            return CachedStrings[340] ?? Decode(340, 3320, 6);
        }

        /// <summary>
        /// 21 bytes, 3326 to 3346.
        /// </summary>
        public static string GetString341()
        {
            return CachedStrings[341] ?? Decode(341, 3326, 21);
        }

        /// <summary>
        /// 7 bytes, 3347 to 3353.
        /// </summary>
        public static string GetString342()
        {
            return CachedStrings[342] ?? Decode(342, 3347, 7);
        }

        /// <summary>
        /// 17 bytes, 3354 to 3370.
        /// </summary>
        public static string GetString343()
        {
            return CachedStrings[343] ?? Decode(343, 3354, 17);
        }

        /// <summary>
        /// 20 bytes, 3371 to 3390.
        /// </summary>
        public static string GetString344()
        {
            return CachedStrings[344] ?? Decode(344, 3371, 20);
        }

        /// <summary>
        /// 8 bytes, 3391 to 3398.
        /// </summary>
        public static string GetString345()
        {
            return CachedStrings[345] ?? Decode(345, 3391, 8);
        }

        /// <summary>
        /// 4 bytes, 3399 to 3402.
        /// </summary>
        public static string GetString346()
        {
            return CachedStrings[346] ?? Decode(346, 3399, 4);
        }

        /// <summary>
        /// 10 bytes, 3403 to 3412.
        /// </summary>
        public static string GetString347()
        {
            return CachedStrings[347] ?? Decode(347, 3403, 10);
        }

        /// <summary>
        /// 4 bytes, 3413 to 3416.
        /// </summary>
        public static string GetString348()
        {
            return CachedStrings[348] ?? Decode(348, 3413, 4);
        }

        /// <summary>
        /// One byte at 3417.
        /// </summary>
        public static string GetString349()
        {
            return CachedStrings[349] ?? Decode(349, 3417, 1);
        }

        /// <summary>
        /// 4 bytes, 3418 to 3421.
        /// </summary>
        public static string GetString350()
        {
            return CachedStrings[350] ?? Decode(350, 3418, 4);
        }

        /// <summary>
        /// 3 bytes, 3422 to 3424.
        /// </summary>
        public static string GetString351()
        {
            return CachedStrings[351] ?? Decode(351, 3422, 3);
        }

        /// <summary>
        /// 4 bytes, 3425 to 3428.
        /// </summary>
        public static string GetString352()
        {
            return CachedStrings[352] ?? Decode(352, 3425, 4);
        }

        /// <summary>
        /// 3 bytes, 3429 to 3431.
        /// </summary>
        public static string GetString353()
        {
            return CachedStrings[353] ?? Decode(353, 3429, 3);
        }

        /// <summary>
        /// 3 bytes, 3432 to 3434.
        /// </summary>
        public static string GetString354()
        {
            return CachedStrings[354] ?? Decode(354, 3432, 3);
        }

        /// <summary>
        /// 3 bytes, 3435 to 3437.
        /// </summary>
        public static string GetString355()
        {
            return CachedStrings[355] ?? Decode(355, 3435, 3);
        }

        /// <summary>
        /// 2 bytes, 3438 and 3439.
        /// </summary>
        public static string GetString356()
        {
            return CachedStrings[356] ?? Decode(356, 3438, 2);
        }

        /// <summary>
        /// 2 bytes, 3440 and 3441.
        /// </summary>
        public static string GetString357()
        {
            return CachedStrings[357] ?? Decode(357, 3440, 2);
        }

        /// <summary>
        /// 40 bytes from 3442 to 3481.
        /// </summary>
        public static string GetString358()
        {
            return CachedStrings[358] ?? Decode(358, 3442, 40);
        }

        /// <summary>
        /// 11 bytes at 3482, the first of three eleven-byte runs.
        /// </summary>
        public static string GetString359()
        {
            return CachedStrings[359] ?? Decode(359, 3482, 11);
        }

        /// <summary>
        /// 11 bytes, 3493 to 3503.
        /// </summary>
        public static string GetString360()
        {
            return CachedStrings[360] ?? Decode(360, 3493, 11);
        }

        /// <summary>
        /// 11 bytes, 3504 to 3514.
        /// </summary>
        public static string GetString361()
        {
            return CachedStrings[361] ?? Decode(361, 3504, 11);
        }

        /// <summary>
        /// 61 bytes from 3515, covering 3515 to 3575.
        /// </summary>
        public static string GetString362()
        {
            return CachedStrings[362] ?? Decode(362, 3515, 61);
        }

        /// <summary>
        /// 15 bytes, 3576 to 3590.
        /// </summary>
        public static string GetString363()
        {
            return CachedStrings[363] ?? Decode(363, 3576, 15);
        }

        /// <summary>
        /// 11 bytes, 3591 to 3601.
        /// </summary>
        public static string GetString364()
        {
            return CachedStrings[364] ?? Decode(364, 3591, 11);
        }

        /// <summary>
        /// 10 bytes, 3602 to 3611.
        /// </summary>
        public static string GetString365()
        {
            return CachedStrings[365] ?? Decode(365, 3602, 10);
        }

        /// <summary>
        /// 15 bytes, 3612 to 3626.
        /// </summary>
        public static string GetString366()
        {
            return CachedStrings[366] ?? Decode(366, 3612, 15);
        }

        /// <summary>
        /// 17 bytes, 3627 to 3643.
        /// </summary>
        public static string GetString367()
        {
            return CachedStrings[367] ?? Decode(367, 3627, 17);
        }

        /// <summary>
        /// 14 bytes, 3644 to 3657.
        /// </summary>
        public static string GetString368()
        {
            return CachedStrings[368] ?? Decode(368, 3644, 14);
        }

        /// <summary>
        /// 2 bytes, 3658 and 3659.
        /// </summary>
        public static string GetString369()
        {
            return CachedStrings[369] ?? Decode(369, 3658, 2);
        }

        /// <summary>
        /// 3 bytes, 3660 to 3662.
        /// </summary>
        public static string GetString370()
        {
            return CachedStrings[370] ?? Decode(370, 3660, 3);
        }

        /// <summary>
        /// 4 bytes, 3663 to 3666.
        /// </summary>
        public static string GetString371()
        {
            return CachedStrings[371] ?? Decode(371, 3663, 4);
        }

        /// <summary>
        /// 2 bytes, 3667 and 3668.
        /// </summary>
        public static string GetString372()
        {
            return CachedStrings[372] ?? Decode(372, 3667, 2);
        }

        /// <summary>
        /// 2 bytes, 3669 and 3670.
        /// </summary>
        public static string GetString373()
        {
            return CachedStrings[373] ?? Decode(373, 3669, 2);
        }

        /// <summary>
        /// 8 bytes, 3671 to 3678.
        /// </summary>
        public static string GetString374()
        {
            return CachedStrings[374] ?? Decode(374, 3671, 8);
        }

        /// <summary>
        /// 7 bytes, 3679 to 3685.
        /// </summary>
        public static string GetString375()
        {
            return CachedStrings[375] ?? Decode(375, 3679, 7);
        }

        /// <summary>
        /// 9 bytes, 3686 to 3694.
        /// </summary>
        public static string GetString376()
        {
            return CachedStrings[376] ?? Decode(376, 3686, 9);
        }

        /// <summary>
        /// 10 bytes, 3695 to 3704.
        /// </summary>
        public static string GetString377()
        {
            return CachedStrings[377] ?? Decode(377, 3695, 10);
        }

        /// <summary>
        /// 7 bytes, 3705 to 3711.
        /// </summary>
        public static string GetString378()
        {
            return CachedStrings[378] ?? Decode(378, 3705, 7);
        }

        /// <summary>
        /// 11 bytes, 3712 to 3722.
        /// </summary>
        public static string GetString379()
        {
            return CachedStrings[379] ?? Decode(379, 3712, 11);
        }

        /// <summary>
        /// 7 bytes, 3723 to 3729.
        /// </summary>
        public static string GetString380()
        {
            return CachedStrings[380] ?? Decode(380, 3723, 7);
        }

        /// <summary>
        /// 10 bytes, 3730 to 3739.
        /// </summary>
        public static string GetString381()
        {
            return CachedStrings[381] ?? Decode(381, 3730, 10);
        }

        /// <summary>
        /// 9 bytes, 3740 to 3748.
        /// </summary>
        public static string GetString382()
        {
            return CachedStrings[382] ?? Decode(382, 3740, 9);
        }

        /// <summary>
        /// 7 bytes, 3749 to 3755.
        /// </summary>
        public static string GetString383()
        {
            return CachedStrings[383] ?? Decode(383, 3749, 7);
        }

        /// <summary>
        /// 5 bytes, 3756 to 3760.
        /// </summary>
        public static string GetString384()
        {
            return CachedStrings[384] ?? Decode(384, 3756, 5);
        }

        /// <summary>
        /// 14 bytes, 3761 to 3774.
        /// </summary>
        public static string GetString385()
        {
            return CachedStrings[385] ?? Decode(385, 3761, 14);
        }

        /// <summary>
        /// 6 bytes, 3775 to 3780.
        /// </summary>
        public static string GetString386()
        {
            return CachedStrings[386] ?? Decode(386, 3775, 6);
        }

        /// <summary>
        /// 2 bytes, 3781 and 3782.
        /// </summary>
        public static string GetString387()
        {
            return CachedStrings[387] ?? Decode(387, 3781, 2);
        }

        /// <summary>
        /// 2 bytes, 3783 and 3784.
        /// </summary>
        public static string GetString388()
        {
            return CachedStrings[388] ?? Decode(388, 3783, 2);
        }

        /// <summary>
        /// 86 bytes from 3785, covering 3785 to 3870; GetString390 starts at 3785 + 86 = 3871.
        /// </summary>
        public static string GetString389()
        {
            return CachedStrings[389] ?? Decode(389, 3785, 86);
        }

        /// <summary>
        /// One byte at 3871.
        /// </summary>
        public static string GetString390()
        {
            return CachedStrings[390] ?? Decode(390, 3871, 1);
        }

        /// <summary>
        /// 59 bytes, 3872 to 3930.
        /// </summary>
        public static string GetString391()
        {
            return CachedStrings[391] ?? Decode(391, 3872, 59);
        }

        /// <summary>
        /// 14 bytes, 3931 to 3944.
        /// </summary>
        public static string GetString392()
        {
            return CachedStrings[392] ?? Decode(392, 3931, 14);
        }

        /// <summary>
        /// 12 bytes, 3945 to 3956.
        /// </summary>
        public static string GetString393()
        {
            return CachedStrings[393] ?? Decode(393, 3945, 12);
        }

        /// <summary>
        /// 31 bytes, 3957 to 3987.
        /// </summary>
        public static string GetString394()
        {
            return CachedStrings[394] ?? Decode(394, 3957, 31);
        }

        /// <summary>
        /// 14 bytes, 3988 to 4001.
        /// </summary>
        public static string GetString395()
        {
            return CachedStrings[395] ?? Decode(395, 3988, 14);
        }

        /// <summary>
        /// 23 bytes, 4002 to 4024.
        /// </summary>
        public static string GetString396()
        {
            return CachedStrings[396] ?? Decode(396, 4002, 23);
        }

        /// <summary>
        /// 15 bytes, 4025 to 4039.
        /// </summary>
        public static string GetString397()
        {
            return CachedStrings[397] ?? Decode(397, 4025, 15);
        }

        /// <summary>
        /// 10 bytes, 4040 to 4049.
        /// </summary>
        public static string GetString398()
        {
            return CachedStrings[398] ?? Decode(398, 4040, 10);
        }

        /// <summary>
        /// 27 bytes, 4050 to 4076.
        /// </summary>
        public static string GetString399()
        {
            return CachedStrings[399] ?? Decode(399, 4050, 27);
        }

        /// <summary>
        /// 10 bytes, 4077 to 4086.
        /// </summary>
        public static string GetString400()
        {
            return CachedStrings[400] ?? Decode(400, 4077, 10);
        }

        /// <summary>
        /// 18 bytes, 4087 to 4104.
        /// </summary>
        public static string GetString401()
        {
            return CachedStrings[401] ?? Decode(401, 4087, 18);
        }

        /// <summary>
        /// 15 bytes, 4105 to 4119.
        /// </summary>
        public static string GetString402()
        {
            return CachedStrings[402] ?? Decode(402, 4105, 15);
        }

        /// <summary>
        /// 19 bytes, 4120 to 4138.
        /// </summary>
        public static string GetString403()
        {
            return CachedStrings[403] ?? Decode(403, 4120, 19);
        }

        /// <summary>
        /// 20 bytes, 4139 to 4158.
        /// </summary>
        public static string GetString404()
        {
            return CachedStrings[404] ?? Decode(404, 4139, 20);
        }

        /// <summary>
        /// 25 bytes, 4159 to 4183.
        /// </summary>
        public static string GetString405()
        {
            return CachedStrings[405] ?? Decode(405, 4159, 25);
        }

        /// <summary>
        /// 16 bytes, 4184 to 4199.
        /// </summary>
        public static string GetString406()
        {
            return CachedStrings[406] ?? Decode(406, 4184, 16);
        }

        /// <summary>
        /// 22 bytes, 4200 to 4221.
        /// </summary>
        public static string GetString407()
        {
            return CachedStrings[407] ?? Decode(407, 4200, 22);
        }

        /// <summary>
        /// 18 bytes, 4222 to 4239.
        /// </summary>
        public static string GetString408()
        {
            return CachedStrings[408] ?? Decode(408, 4222, 18);
        }

        /// <summary>
        /// 14 bytes, 4240 to 4253.
        /// </summary>
        public static string GetString409()
        {
            return CachedStrings[409] ?? Decode(409, 4240, 14);
        }

        /// <summary>
        /// 20 bytes, 4254 to 4273.
        /// </summary>
        public static string GetString410()
        {
            return CachedStrings[410] ?? Decode(410, 4254, 20);
        }

        /// <summary>
        /// 17 bytes, 4274 to 4290.
        /// </summary>
        public static string GetString411()
        {
            return CachedStrings[411] ?? Decode(411, 4274, 17);
        }

        /// <summary>
        /// 17 bytes, 4291 to 4307.
        /// </summary>
        public static string GetString412()
        {
            return CachedStrings[412] ?? Decode(412, 4291, 17);
        }

        /// <summary>
        /// 16 bytes, 4308 to 4323.
        /// </summary>
        public static string GetString413()
        {
            return CachedStrings[413] ?? Decode(413, 4308, 16);
        }

        /// <summary>
        /// 10 bytes, 4324 to 4333.
        /// </summary>
        public static string GetString414()
        {
            return CachedStrings[414] ?? Decode(414, 4324, 10);
        }

        /// <summary>
        /// 23 bytes, 4334 to 4356.
        /// </summary>
        public static string GetString415()
        {
            return CachedStrings[415] ?? Decode(415, 4334, 23);
        }

        /// <summary>
        /// 23 bytes, 4357 to 4379.
        /// </summary>
        public static string GetString416()
        {
            return CachedStrings[416] ?? Decode(416, 4357, 23);
        }

        /// <summary>
        /// 17 bytes, 4380 to 4396.
        /// </summary>
        public static string GetString417()
        {
            return CachedStrings[417] ?? Decode(417, 4380, 17);
        }

        /// <summary>
        /// 24 bytes, 4397 to 4420.
        /// </summary>
        public static string GetString418()
        {
            return CachedStrings[418] ?? Decode(418, 4397, 24);
        }

        /// <summary>
        /// 16 bytes, 4421 to 4436.
        /// </summary>
        public static string GetString419()
        {
            return CachedStrings[419] ?? Decode(419, 4421, 16);
        }

        /// <summary>
        /// 18 bytes, 4437 to 4454.
        /// </summary>
        public static string GetString420()
        {
            return CachedStrings[420] ?? Decode(420, 4437, 18);
        }

        /// <summary>
        /// 9 bytes, 4455 to 4463.
        /// </summary>
        public static string GetString421()
        {
            return CachedStrings[421] ?? Decode(421, 4455, 9);
        }

        /// <summary>
        /// 3 bytes, 4464 to 4466.
        /// </summary>
        public static string GetString422()
        {
            return CachedStrings[422] ?? Decode(422, 4464, 3);
        }

        /// <summary>
        /// 2 bytes, 4467 and 4468.
        /// </summary>
        public static string GetString423()
        {
            return CachedStrings[423] ?? Decode(423, 4467, 2);
        }

        /// <summary>
        /// 18 bytes, 4469 to 4486.
        /// </summary>
        public static string GetString424()
        {
            return CachedStrings[424] ?? Decode(424, 4469, 18);
        }

        /// <summary>
        /// 16 bytes, 4487 to 4502.
        /// </summary>
        public static string GetString425()
        {
            return CachedStrings[425] ?? Decode(425, 4487, 16);
        }

        /// <summary>
        /// 16 bytes, 4503 to 4518.
        /// </summary>
        public static string GetString426()
        {
            return CachedStrings[426] ?? Decode(426, 4503, 16);
        }

        /// <summary>
        /// 17 bytes, 4519 to 4535.
        /// </summary>
        public static string GetString427()
        {
            return CachedStrings[427] ?? Decode(427, 4519, 17);
        }

        /// <summary>
        /// 26 bytes, 4536 to 4561.
        /// </summary>
        public static string GetString428()
        {
            return CachedStrings[428] ?? Decode(428, 4536, 26);
        }

        /// <summary>
        /// 13 bytes, 4562 to 4574.
        /// </summary>
        public static string GetString429()
        {
            return CachedStrings[429] ?? Decode(429, 4562, 13);
        }

        /// <summary>
        /// 16 bytes, 4575 to 4590.
        /// </summary>
        public static string GetString430()
        {
            return CachedStrings[430] ?? Decode(430, 4575, 16);
        }

        /// <summary>
        /// 15 bytes, 4591 to 4605.
        /// </summary>
        public static string GetString431()
        {
            return CachedStrings[431] ?? Decode(431, 4591, 15);
        }

        /// <summary>
        /// 19 bytes, 4606 to 4624.
        /// </summary>
        public static string GetString432()
        {
            return CachedStrings[432] ?? Decode(432, 4606, 19);
        }

        /// <summary>
        /// 13 bytes, 4625 to 4637.
        /// </summary>
        public static string GetString433()
        {
            return CachedStrings[433] ?? Decode(433, 4625, 13);
        }

        /// <summary>
        /// 16 bytes, 4638 to 4653.
        /// </summary>
        public static string GetString434()
        {
            return CachedStrings[434] ?? Decode(434, 4638, 16);
        }

        /// <summary>
        /// 43 bytes from 4654 to 4696, followed by a second 43-byte run.
        /// </summary>
        public static string GetString435()
        {
            return CachedStrings[435] ?? Decode(435, 4654, 43);
        }

        /// <summary>
        /// 43 bytes, 4697 to 4739.
        /// </summary>
        public static string GetString436()
        {
            return CachedStrings[436] ?? Decode(436, 4697, 43);
        }

        /// <summary>
        /// 17 bytes, 4740 to 4756.
        /// </summary>
        public static string GetString437()
        {
            return CachedStrings[437] ?? Decode(437, 4740, 17);
        }

        /// <summary>
        /// 12 bytes, 4757 to 4768.
        /// </summary>
        public static string GetString438()
        {
            return CachedStrings[438] ?? Decode(438, 4757, 12);
        }

        /// <summary>
        /// 9 bytes, 4769 to 4777.
        /// </summary>
        public static string GetString439()
        {
            return CachedStrings[439] ?? Decode(439, 4769, 9);
        }

        /// <summary>
        /// 15 bytes, 4778 to 4792.
        /// </summary>
        public static string GetString440()
        {
            return CachedStrings[440] ?? Decode(440, 4778, 15);
        }

        /// <summary>
        /// 10 bytes, 4793 to 4802.
        /// </summary>
        public static string GetString441()
        {
            return CachedStrings[441] ?? Decode(441, 4793, 10);
        }

        /// <summary>
        /// 13 bytes, 4803 to 4815.
        /// </summary>
        public static string GetString442()
        {
            return CachedStrings[442] ?? Decode(442, 4803, 13);
        }

        /// <summary>
        /// 28 bytes, 4816 to 4843.
        /// </summary>
        public static string GetString443()
        {
            return CachedStrings[443] ?? Decode(443, 4816, 28);
        }

        /// <summary>
        /// 28 bytes, 4844 to 4871.
        /// </summary>
        public static string GetString444()
        {
            return CachedStrings[444] ?? Decode(444, 4844, 28);
        }

        /// <summary>
        /// 33 bytes, 4872 to 4904.
        /// </summary>
        public static string GetString445()
        {
            return CachedStrings[445] ?? Decode(445, 4872, 33);
        }

        /// <summary>
        /// 24 bytes, 4905 to 4928.
        /// </summary>
        public static string GetString446()
        {
            return CachedStrings[446] ?? Decode(446, 4905, 24);
        }

        /// <summary>
        /// 41 bytes, 4929 to 4969.
        /// </summary>
        public static string GetString447()
        {
            return CachedStrings[447] ?? Decode(447, 4929, 41);
        }

        /// <summary>
        /// 41 bytes, 4970 to 5010.
        /// </summary>
        public static string GetString448()
        {
            return CachedStrings[448] ?? Decode(448, 4970, 41);
        }

        /// <summary>
        /// 28 bytes, 5011 to 5038.
        /// </summary>
        public static string GetString449()
        {
            return CachedStrings[449] ?? Decode(449, 5011, 28);
        }

        /// <summary>
        /// 29 bytes, 5039 to 5067.
        /// </summary>
        public static string GetString450()
        {
            return CachedStrings[450] ?? Decode(450, 5039, 29);
        }

        /// <summary>
        /// 30 bytes, 5068 to 5097.
        /// </summary>
        public static string GetString451()
        {
            return CachedStrings[451] ?? Decode(451, 5068, 30);
        }

        /// <summary>
        /// 43 bytes, 5098 to 5140.
        /// </summary>
        public static string GetString452()
        {
            return CachedStrings[452] ?? Decode(452, 5098, 43);
        }

        /// <summary>
        /// 37 bytes, 5141 to 5177.
        /// </summary>
        public static string GetString453()
        {
            return CachedStrings[453] ?? Decode(453, 5141, 37);
        }

        /// <summary>
        /// 35 bytes, 5178 to 5212.
        /// </summary>
        public static string GetString454()
        {
            return CachedStrings[454] ?? Decode(454, 5178, 35);
        }

        /// <summary>
        /// 26 bytes, 5213 to 5238.
        /// </summary>
        public static string GetString455()
        {
            return CachedStrings[455] ?? Decode(455, 5213, 26);
        }

        /// <summary>
        /// 28 bytes, 5239 to 5266.
        /// </summary>
        public static string GetString456()
        {
            return CachedStrings[456] ?? Decode(456, 5239, 28);
        }

        /// <summary>
        /// 12 bytes at 5267, the first of three twelve-byte runs.
        /// </summary>
        public static string GetString457()
        {
            return CachedStrings[457] ?? Decode(457, 5267, 12);
        }

        /// <summary>
        /// 12 bytes, 5279 to 5290.
        /// </summary>
        public static string GetString458()
        {
            return CachedStrings[458] ?? Decode(458, 5279, 12);
        }

        /// <summary>
        /// 12 bytes, 5291 to 5302.
        /// </summary>
        public static string GetString459()
        {
            return CachedStrings[459] ?? Decode(459, 5291, 12);
        }

        /// <summary>
        /// 16 bytes, 5303 to 5318.
        /// </summary>
        public static string GetString460()
        {
            return CachedStrings[460] ?? Decode(460, 5303, 16);
        }

        /// <summary>
        /// 29 bytes, 5319 to 5347.
        /// </summary>
        public static string GetString461()
        {
            return CachedStrings[461] ?? Decode(461, 5319, 29);
        }

        /// <summary>
        /// 29 bytes, 5348 to 5376.
        /// </summary>
        public static string GetString462()
        {
            return CachedStrings[462] ?? Decode(462, 5348, 29);
        }

        /// <summary>
        /// 20 bytes, 5377 to 5396.
        /// </summary>
        public static string GetString463()
        {
            return CachedStrings[463] ?? Decode(463, 5377, 20);
        }

        /// <summary>
        /// 13 bytes at 5397, the first of four thirteen-byte runs; 5397 + 4 × 13 = 5449.
        /// </summary>
        public static string GetString464()
        {
            return CachedStrings[464] ?? Decode(464, 5397, 13);
        }

        /// <summary>
        /// 13 bytes, 5410 to 5422.
        /// </summary>
        public static string GetString465()
        {
            return CachedStrings[465] ?? Decode(465, 5410, 13);
        }

        /// <summary>
        /// 13 bytes, 5423 to 5435.
        /// </summary>
        public static string GetString466()
        {
            return CachedStrings[466] ?? Decode(466, 5423, 13);
        }

        /// <summary>
        /// 13 bytes, 5436 to 5448.
        /// </summary>
        public static string GetString467()
        {
            return CachedStrings[467] ?? Decode(467, 5436, 13);
        }

        /// <summary>
        /// 23 bytes, 5449 to 5471.
        /// </summary>
        public static string GetString468()
        {
            return CachedStrings[468] ?? Decode(468, 5449, 23);
        }

        /// <summary>
        /// 23 bytes, 5472 to 5494.
        /// </summary>
        public static string GetString469()
        {
            return CachedStrings[469] ?? Decode(469, 5472, 23);
        }

        /// <summary>
        /// 17 bytes, 5495 to 5511.
        /// </summary>
        public static string GetString470()
        {
            return CachedStrings[470] ?? Decode(470, 5495, 17);
        }

        /// <summary>
        /// 12 bytes, 5512 to 5523.
        /// </summary>
        public static string GetString471()
        {
            return CachedStrings[471] ?? Decode(471, 5512, 12);
        }

        /// <summary>
        /// 21 bytes, 5524 to 5544.
        /// </summary>
        public static string GetString472()
        {
            return CachedStrings[472] ?? Decode(472, 5524, 21);
        }

        /// <summary>
        /// 11 bytes, 5545 to 5555.
        /// </summary>
        public static string GetString473()
        {
            return CachedStrings[473] ?? Decode(473, 5545, 11);
        }

        /// <summary>
        /// 62 bytes from 5556 to 5617.
        /// </summary>
        public static string GetString474()
        {
            return CachedStrings[474] ?? Decode(474, 5556, 62);
        }

        /// <summary>
        /// 23 bytes at 5618, opening twelve 23-byte runs through GetString486; 5618 + 12 × 23 =
        /// 5894.
        /// </summary>
        public static string GetString475()
        {
            return CachedStrings[475] ?? Decode(475, 5618, 23);
        }

        /// <summary>
        /// 23 bytes, 5641 to 5663.
        /// </summary>
        public static string GetString476()
        {
            return CachedStrings[476] ?? Decode(476, 5641, 23);
        }

        /// <summary>
        /// 23 bytes, 5664 to 5686.
        /// </summary>
        public static string GetString477()
        {
            return CachedStrings[477] ?? Decode(477, 5664, 23);
        }

        /// <summary>
        /// 23 bytes, 5687 to 5709.
        /// </summary>
        public static string GetString478()
        {
            return CachedStrings[478] ?? Decode(478, 5687, 23);
        }

        /// <summary>
        /// 23 bytes, 5710 to 5732.
        /// </summary>
        public static string GetString479()
        {
            return CachedStrings[479] ?? Decode(479, 5710, 23);
        }

        /// <summary>
        /// 23 bytes, 5733 to 5755.
        /// </summary>
        public static string GetString480()
        {
            return CachedStrings[480] ?? Decode(480, 5733, 23);
        }

        /// <summary>
        /// 23 bytes, 5756 to 5778.
        /// </summary>
        public static string GetString481()
        {
            return CachedStrings[481] ?? Decode(481, 5756, 23);
        }

        /// <summary>
        /// 23 bytes, 5779 to 5801.
        /// </summary>
        public static string GetString482()
        {
            return CachedStrings[482] ?? Decode(482, 5779, 23);
        }

        /// <summary>
        /// 23 bytes, 5802 to 5824.
        /// </summary>
        public static string GetString483()
        {
            return CachedStrings[483] ?? Decode(483, 5802, 23);
        }

        /// <summary>
        /// 23 bytes, 5825 to 5847.
        /// </summary>
        public static string GetString484()
        {
            return CachedStrings[484] ?? Decode(484, 5825, 23);
        }

        /// <summary>
        /// 23 bytes, 5848 to 5870.
        /// </summary>
        public static string GetString485()
        {
            return CachedStrings[485] ?? Decode(485, 5848, 23);
        }

        /// <summary>
        /// 23 bytes, 5871 to 5893, the last of the twelve.
        /// </summary>
        public static string GetString486()
        {
            return CachedStrings[486] ?? Decode(486, 5871, 23);
        }

        /// <summary>
        /// 24 bytes, 5894 to 5917.
        /// </summary>
        public static string GetString487()
        {
            return CachedStrings[487] ?? Decode(487, 5894, 24);
        }

        /// <summary>
        /// 24 bytes, 5918 to 5941.
        /// </summary>
        public static string GetString488()
        {
            return CachedStrings[488] ?? Decode(488, 5918, 24);
        }

        /// <summary>
        /// One byte at 5942.
        /// </summary>
        public static string GetString489()
        {
            return CachedStrings[489] ?? Decode(489, 5942, 1);
        }

        /// <summary>
        /// 4 bytes, 5943 to 5946.
        /// </summary>
        public static string GetString490()
        {
            return CachedStrings[490] ?? Decode(490, 5943, 4);
        }

        /// <summary>
        /// 6 bytes, 5947 to 5952.
        /// </summary>
        public static string GetString491()
        {
            return CachedStrings[491] ?? Decode(491, 5947, 6);
        }

        /// <summary>
        /// 13 bytes, 5953 to 5965.
        /// </summary>
        public static string GetString492()
        {
            return CachedStrings[492] ?? Decode(492, 5953, 13);
        }

        /// <summary>
        /// 11 bytes, 5966 to 5976.
        /// </summary>
        public static string GetString493()
        {
            return CachedStrings[493] ?? Decode(493, 5966, 11);
        }

        /// <summary>
        /// 13 bytes, 5977 to 5989.
        /// </summary>
        public static string GetString494()
        {
            return CachedStrings[494] ?? Decode(494, 5977, 13);
        }

        /// <summary>
        /// 105 bytes from 5990, covering 5990 to 6094; GetString496 starts at 5990 + 105 = 6095.
        /// </summary>
        public static string GetString495()
        {
            return CachedStrings[495] ?? Decode(495, 5990, 105);
        }

        /// <summary>
        /// 2 bytes, 6095 and 6096.
        /// </summary>
        public static string GetString496()
        {
            return CachedStrings[496] ?? Decode(496, 6095, 2);
        }

        /// <summary>
        /// 2 bytes, 6097 and 6098.
        /// </summary>
        public static string GetString497()
        {
            return CachedStrings[497] ?? Decode(497, 6097, 2);
        }

        /// <summary>
        /// One byte at 6099.
        /// </summary>
        public static string GetString498()
        {
            return CachedStrings[498] ?? Decode(498, 6099, 1);
        }

        /// <summary>
        /// 2 bytes, 6100 and 6101.
        /// </summary>
        public static string GetString499()
        {
            return CachedStrings[499] ?? Decode(499, 6100, 2);
        }

        /// <summary>
        /// 4 bytes, 6102 to 6105.
        /// </summary>
        public static string GetString500()
        {
            return CachedStrings[500] ?? Decode(500, 6102, 4);
        }

        /// <summary>
        /// 5 bytes, 6106 to 6110.
        /// </summary>
        public static string GetString501()
        {
            return CachedStrings[501] ?? Decode(501, 6106, 5);
        }

        /// <summary>
        /// 2 bytes at 6111, the first of six two-byte runs ending at 6122.
        /// </summary>
        public static string GetString502()
        {
            return CachedStrings[502] ?? Decode(502, 6111, 2);
        }

        /// <summary>
        /// 2 bytes, 6113 and 6114.
        /// </summary>
        public static string GetString503()
        {
            return CachedStrings[503] ?? Decode(503, 6113, 2);
        }

        /// <summary>
        /// 2 bytes, 6115 and 6116.
        /// </summary>
        public static string GetString504()
        {
            return CachedStrings[504] ?? Decode(504, 6115, 2);
        }

        /// <summary>
        /// 2 bytes, 6117 and 6118.
        /// </summary>
        public static string GetString505()
        {
            return CachedStrings[505] ?? Decode(505, 6117, 2);
        }

        /// <summary>
        /// 2 bytes, 6119 and 6120.
        /// </summary>
        public static string GetString506()
        {
            return CachedStrings[506] ?? Decode(506, 6119, 2);
        }

        /// <summary>
        /// 2 bytes, 6121 and 6122.
        /// </summary>
        public static string GetString507()
        {
            return CachedStrings[507] ?? Decode(507, 6121, 2);
        }

        /// <summary>
        /// 11 bytes, 6123 to 6133.
        /// </summary>
        public static string GetString508()
        {
            return CachedStrings[508] ?? Decode(508, 6123, 11);
        }

        /// <summary>
        /// 15 bytes, 6134 to 6148.
        /// </summary>
        public static string GetString509()
        {
            return CachedStrings[509] ?? Decode(509, 6134, 15);
        }

        /// <summary>
        /// 4 bytes, 6149 to 6152.
        /// </summary>
        public static string GetString510()
        {
            return CachedStrings[510] ?? Decode(510, 6149, 4);
        }

        /// <summary>
        /// 20 bytes, 6153 to 6172.
        /// </summary>
        public static string GetString511()
        {
            return CachedStrings[511] ?? Decode(511, 6153, 20);
        }

        /// <summary>
        /// 12 bytes, 6173 to 6184.
        /// </summary>
        public static string GetString512()
        {
            return CachedStrings[512] ?? Decode(512, 6173, 12);
        }

        /// <summary>
        /// 13 bytes, 6185 to 6197.
        /// </summary>
        public static string GetString513()
        {
            return CachedStrings[513] ?? Decode(513, 6185, 13);
        }

        /// <summary>
        /// 83 bytes from 6198 to 6280.
        /// </summary>
        public static string GetString514()
        {
            return CachedStrings[514] ?? Decode(514, 6198, 83);
        }

        /// <summary>
        /// 29 bytes, 6281 to 6309.
        /// </summary>
        public static string GetString515()
        {
            return CachedStrings[515] ?? Decode(515, 6281, 29);
        }

        /// <summary>
        /// 9 bytes, 6310 to 6318.
        /// </summary>
        public static string GetString516()
        {
            return CachedStrings[516] ?? Decode(516, 6310, 9);
        }

        /// <summary>
        /// 3 bytes, 6319 to 6321.
        /// </summary>
        public static string GetString517()
        {
            return CachedStrings[517] ?? Decode(517, 6319, 3);
        }

        /// <summary>
        /// 3 bytes, 6322 to 6324.
        /// </summary>
        public static string GetString518()
        {
            return CachedStrings[518] ?? Decode(518, 6322, 3);
        }

        /// <summary>
        /// 2 bytes, 6325 and 6326.
        /// </summary>
        public static string GetString519()
        {
            return CachedStrings[519] ?? Decode(519, 6325, 2);
        }

        /// <summary>
        /// 2 bytes, 6327 and 6328.
        /// </summary>
        public static string GetString520()
        {
            return CachedStrings[520] ?? Decode(520, 6327, 2);
        }

        /// <summary>
        /// One byte at 6329.
        /// </summary>
        public static string GetString521()
        {
            return CachedStrings[521] ?? Decode(521, 6329, 1);
        }

        /// <summary>
        /// 2 bytes, 6330 and 6331.
        /// </summary>
        public static string GetString522()
        {
            return CachedStrings[522] ?? Decode(522, 6330, 2);
        }

        /// <summary>
        /// 2 bytes, 6332 and 6333.
        /// </summary>
        public static string GetString523()
        {
            return CachedStrings[523] ?? Decode(523, 6332, 2);
        }

        /// <summary>
        /// 3 bytes at 6334, the first of four three-byte runs ending at 6345.
        /// </summary>
        public static string GetString524()
        {
            return CachedStrings[524] ?? Decode(524, 6334, 3);
        }

        /// <summary>
        /// 3 bytes, 6337 to 6339.
        /// </summary>
        public static string GetString525()
        {
            return CachedStrings[525] ?? Decode(525, 6337, 3);
        }

        /// <summary>
        /// 3 bytes, 6340 to 6342.
        /// </summary>
        public static string GetString526()
        {
            return CachedStrings[526] ?? Decode(526, 6340, 3);
        }

        /// <summary>
        /// 3 bytes, 6343 to 6345.
        /// </summary>
        public static string GetString527()
        {
            return CachedStrings[527] ?? Decode(527, 6343, 3);
        }

        /// <summary>
        /// 10 bytes at 6346, opening thirteen ten-byte runs through GetString540; 6346 + 13 × 10 =
        /// 6476.
        /// </summary>
        public static string GetString528()
        {
            return CachedStrings[528] ?? Decode(528, 6346, 10);
        }

        /// <summary>
        /// 10 bytes, 6356 to 6365.
        /// </summary>
        public static string GetString529()
        {
            return CachedStrings[529] ?? Decode(529, 6356, 10);
        }

        /// <summary>
        /// 10 bytes, 6366 to 6375.
        /// </summary>
        public static string GetString530()
        {
            return CachedStrings[530] ?? Decode(530, 6366, 10);
        }

        /// <summary>
        /// 10 bytes, 6376 to 6385.
        /// </summary>
        public static string GetString531()
        {
            return CachedStrings[531] ?? Decode(531, 6376, 10);
        }

        /// <summary>
        /// 10 bytes, 6386 to 6395.
        /// </summary>
        public static string GetString532()
        {
            return CachedStrings[532] ?? Decode(532, 6386, 10);
        }

        /// <summary>
        /// 10 bytes, 6396 to 6405.
        /// </summary>
        public static string GetString533()
        {
            return CachedStrings[533] ?? Decode(533, 6396, 10);
        }

        /// <summary>
        /// 10 bytes, 6406 to 6415.
        /// </summary>
        public static string GetString534()
        {
            return CachedStrings[534] ?? Decode(534, 6406, 10);
        }

        /// <summary>
        /// 10 bytes, 6416 to 6425.
        /// </summary>
        public static string GetString535()
        {
            return CachedStrings[535] ?? Decode(535, 6416, 10);
        }

        /// <summary>
        /// 10 bytes, 6426 to 6435.
        /// </summary>
        public static string GetString536()
        {
            return CachedStrings[536] ?? Decode(536, 6426, 10);
        }

        /// <summary>
        /// 10 bytes, 6436 to 6445.
        /// </summary>
        public static string GetString537()
        {
            return CachedStrings[537] ?? Decode(537, 6436, 10);
        }

        /// <summary>
        /// 10 bytes, 6446 to 6455.
        /// </summary>
        public static string GetString538()
        {
            return CachedStrings[538] ?? Decode(538, 6446, 10);
        }

        /// <summary>
        /// 10 bytes, 6456 to 6465.
        /// </summary>
        public static string GetString539()
        {
            return CachedStrings[539] ?? Decode(539, 6456, 10);
        }

        /// <summary>
        /// 10 bytes, 6466 to 6475, the last of the thirteen.
        /// </summary>
        public static string GetString540()
        {
            return CachedStrings[540] ?? Decode(540, 6466, 10);
        }

        /// <summary>
        /// 9 bytes, 6476 to 6484, one byte shorter than its neighbours.
        /// </summary>
        public static string GetString541()
        {
            return CachedStrings[541] ?? Decode(541, 6476, 9);
        }

        /// <summary>
        /// 10 bytes, 6485 to 6494.
        /// </summary>
        public static string GetString542()
        {
            return CachedStrings[542] ?? Decode(542, 6485, 10);
        }

        /// <summary>
        /// 10 bytes, 6495 to 6504.
        /// </summary>
        public static string GetString543()
        {
            return CachedStrings[543] ?? Decode(543, 6495, 10);
        }

        /// <summary>
        /// 10 bytes, 6505 to 6514.
        /// </summary>
        public static string GetString544()
        {
            return CachedStrings[544] ?? Decode(544, 6505, 10);
        }

        /// <summary>
        /// 9 bytes, 6515 to 6523.
        /// </summary>
        public static string GetString545()
        {
            return CachedStrings[545] ?? Decode(545, 6515, 9);
        }

        /// <summary>
        /// 83 bytes from 6524 to 6606, the same length as GetString514.
        /// </summary>
        public static string GetString546()
        {
            return CachedStrings[546] ?? Decode(546, 6524, 83);
        }

        /// <summary>
        /// 8 bytes, 6607 to 6614.
        /// </summary>
        public static string GetString547()
        {
            return CachedStrings[547] ?? Decode(547, 6607, 8);
        }

        /// <summary>
        /// One byte at 6615, the first of five single-byte runs ending at 6619.
        /// </summary>
        public static string GetString548()
        {
            return CachedStrings[548] ?? Decode(548, 6615, 1);
        }

        /// <summary>
        /// One byte at 6616.
        /// </summary>
        public static string GetString549()
        {
            return CachedStrings[549] ?? Decode(549, 6616, 1);
        }

        /// <summary>
        /// One byte at 6617.
        /// </summary>
        public static string GetString550()
        {
            return CachedStrings[550] ?? Decode(550, 6617, 1);
        }

        /// <summary>
        /// One byte at 6618.
        /// </summary>
        public static string GetString551()
        {
            return CachedStrings[551] ?? Decode(551, 6618, 1);
        }

        /// <summary>
        /// One byte at 6619.
        /// </summary>
        public static string GetString552()
        {
            return CachedStrings[552] ?? Decode(552, 6619, 1);
        }

        /// <summary>
        /// 12 bytes, 6620 to 6631.
        /// </summary>
        public static string GetString553()
        {
            return CachedStrings[553] ?? Decode(553, 6620, 12);
        }

        /// <summary>
        /// 13 bytes, 6632 to 6644.
        /// </summary>
        public static string GetString554()
        {
            return CachedStrings[554] ?? Decode(554, 6632, 13);
        }

        /// <summary>
        /// 36 bytes, 6645 to 6680.
        /// </summary>
        public static string GetString555()
        {
            return CachedStrings[555] ?? Decode(555, 6645, 36);
        }

        /// <summary>
        /// 50 bytes, 6681 to 6730.
        /// </summary>
        public static string GetString556()
        {
            return CachedStrings[556] ?? Decode(556, 6681, 50);
        }

        /// <summary>
        /// 11 bytes, 6731 to 6741.
        /// </summary>
        public static string GetString557()
        {
            return CachedStrings[557] ?? Decode(557, 6731, 11);
        }

        /// <summary>
        /// 42 bytes, 6742 to 6783.
        /// </summary>
        public static string GetString558()
        {
            return CachedStrings[558] ?? Decode(558, 6742, 42);
        }

        /// <summary>
        /// 36 bytes, 6784 to 6819.
        /// </summary>
        public static string GetString559()
        {
            return CachedStrings[559] ?? Decode(559, 6784, 36);
        }

        /// <summary>
        /// 30 bytes, 6820 to 6849.
        /// </summary>
        public static string GetString560()
        {
            return CachedStrings[560] ?? Decode(560, 6820, 30);
        }

        /// <summary>
        /// 10 bytes, 6850 to 6859.
        /// </summary>
        public static string GetString561()
        {
            return CachedStrings[561] ?? Decode(561, 6850, 10);
        }

        /// <summary>
        /// 20 bytes, 6860 to 6879.
        /// </summary>
        public static string GetString562()
        {
            return CachedStrings[562] ?? Decode(562, 6860, 20);
        }

        /// <summary>
        /// 2 bytes, 6880 and 6881.
        /// </summary>
        public static string GetString563()
        {
            return CachedStrings[563] ?? Decode(563, 6880, 2);
        }

        /// <summary>
        /// 2 bytes, 6882 and 6883.
        /// </summary>
        public static string GetString564()
        {
            return CachedStrings[564] ?? Decode(564, 6882, 2);
        }

        /// <summary>
        /// 2 bytes, 6884 and 6885.
        /// </summary>
        public static string GetString565()
        {
            return CachedStrings[565] ?? Decode(565, 6884, 2);
        }

        /// <summary>
        /// One byte at 6886.
        /// </summary>
        public static string GetString566()
        {
            return CachedStrings[566] ?? Decode(566, 6886, 1);
        }

        /// <summary>
        /// 13 bytes, 6887 to 6899.
        /// </summary>
        public static string GetString567()
        {
            return CachedStrings[567] ?? Decode(567, 6887, 13);
        }

        /// <summary>
        /// 9 bytes at 6900, the first of three nine-byte runs.
        /// </summary>
        public static string GetString568()
        {
            return CachedStrings[568] ?? Decode(568, 6900, 9);
        }

        /// <summary>
        /// 9 bytes, 6909 to 6917.
        /// </summary>
        public static string GetString569()
        {
            return CachedStrings[569] ?? Decode(569, 6909, 9);
        }

        /// <summary>
        /// 9 bytes, 6918 to 6926.
        /// </summary>
        public static string GetString570()
        {
            return CachedStrings[570] ?? Decode(570, 6918, 9);
        }

        /// <summary>
        /// One byte at 6927.
        /// </summary>
        public static string GetString571()
        {
            return CachedStrings[571] ?? Decode(571, 6927, 1);
        }

        /// <summary>
        /// 2 bytes, 6928 and 6929.
        /// </summary>
        public static string GetString572()
        {
            return CachedStrings[572] ?? Decode(572, 6928, 2);
        }

        /// <summary>
        /// 2 bytes, 6930 and 6931.
        /// </summary>
        public static string GetString573()
        {
            return CachedStrings[573] ?? Decode(573, 6930, 2);
        }

        /// <summary>
        /// 9 bytes, 6932 to 6940.
        /// </summary>
        public static string GetString574()
        {
            return CachedStrings[574] ?? Decode(574, 6932, 9);
        }

        /// <summary>
        /// 9 bytes, 6941 to 6949.
        /// </summary>
        public static string GetString575()
        {
            return CachedStrings[575] ?? Decode(575, 6941, 9);
        }

        /// <summary>
        /// 4 bytes, 6950 to 6953.
        /// </summary>
        public static string GetString576()
        {
            return CachedStrings[576] ?? Decode(576, 6950, 4);
        }

        /// <summary>
        /// 6 bytes, 6954 to 6959.
        /// </summary>
        public static string GetString577()
        {
            return CachedStrings[577] ?? Decode(577, 6954, 6);
        }

        /// <summary>
        /// 5 bytes, 6960 to 6964.
        /// </summary>
        public static string GetString578()
        {
            return CachedStrings[578] ?? Decode(578, 6960, 5);
        }

        /// <summary>
        /// 5 bytes, 6965 to 6969.
        /// </summary>
        public static string GetString579()
        {
            return CachedStrings[579] ?? Decode(579, 6965, 5);
        }

        /// <summary>
        /// 8 bytes, 6970 to 6977.
        /// </summary>
        public static string GetString580()
        {
            return CachedStrings[580] ?? Decode(580, 6970, 8);
        }

        /// <summary>
        /// 8 bytes, 6978 to 6985.
        /// </summary>
        public static string GetString581()
        {
            return CachedStrings[581] ?? Decode(581, 6978, 8);
        }

        /// <summary>
        /// 7 bytes, 6986 to 6992.
        /// </summary>
        public static string GetString582()
        {
            return CachedStrings[582] ?? Decode(582, 6986, 7);
        }

        /// <summary>
        /// 2 bytes, 6993 and 6994.
        /// </summary>
        public static string GetString583()
        {
            return CachedStrings[583] ?? Decode(583, 6993, 2);
        }

        /// <summary>
        /// 3 bytes, 6995 to 6997.
        /// </summary>
        public static string GetString584()
        {
            return CachedStrings[584] ?? Decode(584, 6995, 3);
        }

        /// <summary>
        /// 2 bytes, 6998 and 6999.
        /// </summary>
        public static string GetString585()
        {
            return CachedStrings[585] ?? Decode(585, 6998, 2);
        }

        /// <summary>
        /// 2 bytes, 7000 and 7001.
        /// </summary>
        public static string GetString586()
        {
            return CachedStrings[586] ?? Decode(586, 7000, 2);
        }

        /// <summary>
        /// 10 bytes, 7002 to 7011.
        /// </summary>
        public static string GetString587()
        {
            return CachedStrings[587] ?? Decode(587, 7002, 10);
        }

        /// <summary>
        /// 18 bytes, 7012 to 7029.
        /// </summary>
        public static string GetString588()
        {
            return CachedStrings[588] ?? Decode(588, 7012, 18);
        }

        /// <summary>
        /// 8 bytes, 7030 to 7037.
        /// </summary>
        public static string GetString589()
        {
            return CachedStrings[589] ?? Decode(589, 7030, 8);
        }

        /// <summary>
        /// 27 bytes, 7038 to 7064.
        /// </summary>
        public static string GetString590()
        {
            return CachedStrings[590] ?? Decode(590, 7038, 27);
        }

        /// <summary>
        /// 26 bytes, 7065 to 7090.
        /// </summary>
        public static string GetString591()
        {
            return CachedStrings[591] ?? Decode(591, 7065, 26);
        }

        /// <summary>
        /// 5 bytes, 7091 to 7095.
        /// </summary>
        public static string GetString592()
        {
            return CachedStrings[592] ?? Decode(592, 7091, 5);
        }

        /// <summary>
        /// 12 bytes, 7096 to 7107.
        /// </summary>
        public static string GetString593()
        {
            return CachedStrings[593] ?? Decode(593, 7096, 12);
        }

        /// <summary>
        /// 3 bytes, 7108 to 7110.
        /// </summary>
        public static string GetString594()
        {
            return CachedStrings[594] ?? Decode(594, 7108, 3);
        }

        /// <summary>
        /// 4 bytes, 7111 to 7114.
        /// </summary>
        public static string GetString595()
        {
            return CachedStrings[595] ?? Decode(595, 7111, 4);
        }

        /// <summary>
        /// 2 bytes, 7115 and 7116.
        /// </summary>
        public static string GetString596()
        {
            return CachedStrings[596] ?? Decode(596, 7115, 2);
        }

        /// <summary>
        /// 9 bytes, 7117 to 7125.
        /// </summary>
        public static string GetString597()
        {
            return CachedStrings[597] ?? Decode(597, 7117, 9);
        }

        /// <summary>
        /// 8 bytes, 7126 to 7133.
        /// </summary>
        public static string GetString598()
        {
            return CachedStrings[598] ?? Decode(598, 7126, 8);
        }

        /// <summary>
        /// 11 bytes, 7134 to 7144.
        /// </summary>
        public static string GetString599()
        {
            return CachedStrings[599] ?? Decode(599, 7134, 11);
        }

        /// <summary>
        /// 3 bytes, 7145 to 7147.
        /// </summary>
        public static string GetString600()
        {
            return CachedStrings[600] ?? Decode(600, 7145, 3);
        }

        /// <summary>
        /// 4 bytes at 7148, opening eight four-byte runs through GetString608; 7148 + 8 × 4 = 7180.
        /// </summary>
        public static string GetString601()
        {
            return CachedStrings[601] ?? Decode(601, 7148, 4);
        }

        /// <summary>
        /// 4 bytes, 7152 to 7155.
        /// </summary>
        public static string GetString602()
        {
            return CachedStrings[602] ?? Decode(602, 7152, 4);
        }

        /// <summary>
        /// 4 bytes, 7156 to 7159.
        /// </summary>
        public static string GetString603()
        {
            return CachedStrings[603] ?? Decode(603, 7156, 4);
        }

        /// <summary>
        /// 4 bytes, 7160 to 7163.
        /// </summary>
        public static string GetString604()
        {
            return CachedStrings[604] ?? Decode(604, 7160, 4);
        }

        /// <summary>
        /// 4 bytes, 7164 to 7167.
        /// </summary>
        public static string GetString605()
        {
            return CachedStrings[605] ?? Decode(605, 7164, 4);
        }

        /// <summary>
        /// 4 bytes, 7168 to 7171.
        /// </summary>
        public static string GetString606()
        {
            return CachedStrings[606] ?? Decode(606, 7168, 4);
        }

        /// <summary>
        /// 4 bytes, 7172 to 7175.
        /// </summary>
        public static string GetString607()
        {
            return CachedStrings[607] ?? Decode(607, 7172, 4);
        }

        /// <summary>
        /// 4 bytes, 7176 to 7179.
        /// </summary>
        public static string GetString608()
        {
            return CachedStrings[608] ?? Decode(608, 7176, 4);
        }

        /// <summary>
        /// 9 bytes at 7180, the first of five nine-byte runs; 7180 + 45 = 7225.
        /// </summary>
        public static string GetString609()
        {
            return CachedStrings[609] ?? Decode(609, 7180, 9);
        }

        /// <summary>
        /// 9 bytes, 7189 to 7197.
        /// </summary>
        public static string GetString610()
        {
            return CachedStrings[610] ?? Decode(610, 7189, 9);
        }

        /// <summary>
        /// 9 bytes, 7198 to 7206.
        /// </summary>
        public static string GetString611()
        {
            return CachedStrings[611] ?? Decode(611, 7198, 9);
        }

        /// <summary>
        /// 9 bytes, 7207 to 7215.
        /// </summary>
        public static string GetString612()
        {
            return CachedStrings[612] ?? Decode(612, 7207, 9);
        }

        /// <summary>
        /// 9 bytes, 7216 to 7224.
        /// </summary>
        public static string GetString613()
        {
            return CachedStrings[613] ?? Decode(613, 7216, 9);
        }

        /// <summary>
        /// 8 bytes at 7225, the first of four eight-byte runs ending at 7256.
        /// </summary>
        public static string GetString614()
        {
            return CachedStrings[614] ?? Decode(614, 7225, 8);
        }

        /// <summary>
        /// 8 bytes, 7233 to 7240.
        /// </summary>
        public static string GetString615()
        {
            return CachedStrings[615] ?? Decode(615, 7233, 8);
        }

        /// <summary>
        /// 8 bytes, 7241 to 7248.
        /// </summary>
        public static string GetString616()
        {
            return CachedStrings[616] ?? Decode(616, 7241, 8);
        }

        /// <summary>
        /// 8 bytes, 7249 to 7256.
        /// </summary>
        public static string GetString617()
        {
            return CachedStrings[617] ?? Decode(617, 7249, 8);
        }

        /// <summary>
        /// 7 bytes, 7257 to 7263.
        /// </summary>
        public static string GetString618()
        {
            return CachedStrings[618] ?? Decode(618, 7257, 7);
        }

        /// <summary>
        /// 17 bytes, 7264 to 7280.
        /// </summary>
        public static string GetString619()
        {
            return CachedStrings[619] ?? Decode(619, 7264, 17);
        }

        /// <summary>
        /// 36 bytes, 7281 to 7316.
        /// </summary>
        public static string GetString620()
        {
            return CachedStrings[620] ?? Decode(620, 7281, 36);
        }

        /// <summary>
        /// 7 bytes, 7317 to 7323.
        /// </summary>
        public static string GetString621()
        {
            return CachedStrings[621] ?? Decode(621, 7317, 7);
        }

        /// <summary>
        /// 7 bytes, 7324 to 7330.
        /// </summary>
        public static string GetString622()
        {
            return CachedStrings[622] ?? Decode(622, 7324, 7);
        }

        /// <summary>
        /// One byte at 7331.
        /// </summary>
        public static string GetString623()
        {
            return CachedStrings[623] ?? Decode(623, 7331, 1);
        }

        /// <summary>
        /// 3 bytes, 7332 to 7334.
        /// </summary>
        public static string GetString624()
        {
            return CachedStrings[624] ?? Decode(624, 7332, 3);
        }

        /// <summary>
        /// 3 bytes, 7335 to 7337.
        /// </summary>
        public static string GetString625()
        {
            return CachedStrings[625] ?? Decode(625, 7335, 3);
        }

        /// <summary>
        /// 8 bytes, 7338 to 7345.
        /// </summary>
        public static string GetString626()
        {
            return CachedStrings[626] ?? Decode(626, 7338, 8);
        }

        /// <summary>
        /// One byte at 7346.
        /// </summary>
        public static string GetString627()
        {
            return CachedStrings[627] ?? Decode(627, 7346, 1);
        }

        /// <summary>
        /// 2 bytes, 7347 and 7348.
        /// </summary>
        public static string GetString628()
        {
            return CachedStrings[628] ?? Decode(628, 7347, 2);
        }

        /// <summary>
        /// One byte at 7349.
        /// </summary>
        public static string GetString629()
        {
            return CachedStrings[629] ?? Decode(629, 7349, 1);
        }

        /// <summary>
        /// 2 bytes at 7350, the first of six two-byte runs ending at 7361.
        /// </summary>
        public static string GetString630()
        {
            return CachedStrings[630] ?? Decode(630, 7350, 2);
        }

        /// <summary>
        /// 2 bytes, 7352 and 7353.
        /// </summary>
        public static string GetString631()
        {
            return CachedStrings[631] ?? Decode(631, 7352, 2);
        }

        /// <summary>
        /// 2 bytes, 7354 and 7355.
        /// </summary>
        public static string GetString632()
        {
            return CachedStrings[632] ?? Decode(632, 7354, 2);
        }

        /// <summary>
        /// 2 bytes, 7356 and 7357.
        /// </summary>
        public static string GetString633()
        {
            return CachedStrings[633] ?? Decode(633, 7356, 2);
        }

        /// <summary>
        /// 2 bytes, 7358 and 7359.
        /// </summary>
        public static string GetString634()
        {
            return CachedStrings[634] ?? Decode(634, 7358, 2);
        }

        /// <summary>
        /// 2 bytes, 7360 and 7361.
        /// </summary>
        public static string GetString635()
        {
            return CachedStrings[635] ?? Decode(635, 7360, 2);
        }

        /// <summary>
        /// 8 bytes, 7362 to 7369.
        /// </summary>
        public static string GetString636()
        {
            return CachedStrings[636] ?? Decode(636, 7362, 8);
        }

        /// <summary>
        /// 12 bytes, 7370 to 7381.
        /// </summary>
        public static string GetString637()
        {
            return CachedStrings[637] ?? Decode(637, 7370, 12);
        }

        /// <summary>
        /// 12 bytes, 7382 to 7393.
        /// </summary>
        public static string GetString638()
        {
            return CachedStrings[638] ?? Decode(638, 7382, 12);
        }

        /// <summary>
        /// 10 bytes, 7394 to 7403.
        /// </summary>
        public static string GetString639()
        {
            return CachedStrings[639] ?? Decode(639, 7394, 10);
        }

        /// <summary>
        /// One byte at 7404.
        /// </summary>
        public static string GetString640()
        {
            return CachedStrings[640] ?? Decode(640, 7404, 1);
        }

        /// <summary>
        /// 22 bytes, 7405 to 7426.
        /// </summary>
        public static string GetString641()
        {
            return CachedStrings[641] ?? Decode(641, 7405, 22);
        }

        /// <summary>
        /// 16 bytes, 7427 to 7442.
        /// </summary>
        public static string GetString642()
        {
            return CachedStrings[642] ?? Decode(642, 7427, 16);
        }

        /// <summary>
        /// 8 bytes, 7443 to 7450.
        /// </summary>
        public static string GetString643()
        {
            return CachedStrings[643] ?? Decode(643, 7443, 8);
        }

        /// <summary>
        /// 12 bytes, 7451 to 7462.
        /// </summary>
        public static string GetString644()
        {
            return CachedStrings[644] ?? Decode(644, 7451, 12);
        }

        /// <summary>
        /// 10 bytes, 7463 to 7472.
        /// </summary>
        public static string GetString645()
        {
            return CachedStrings[645] ?? Decode(645, 7463, 10);
        }

        /// <summary>
        /// 11 bytes, 7473 to 7483.
        /// </summary>
        public static string GetString646()
        {
            return CachedStrings[646] ?? Decode(646, 7473, 11);
        }

        /// <summary>
        /// 13 bytes, 7484 to 7496.
        /// </summary>
        public static string GetString647()
        {
            return CachedStrings[647] ?? Decode(647, 7484, 13);
        }

        /// <summary>
        /// 14 bytes, 7497 to 7510.
        /// </summary>
        public static string GetString648()
        {
            return CachedStrings[648] ?? Decode(648, 7497, 14);
        }

        /// <summary>
        /// 20 bytes, 7511 to 7530.
        /// </summary>
        public static string GetString649()
        {
            return CachedStrings[649] ?? Decode(649, 7511, 20);
        }

        /// <summary>
        /// 8 bytes, 7531 to 7538.
        /// </summary>
        public static string GetString650()
        {
            return CachedStrings[650] ?? Decode(650, 7531, 8);
        }

        /// <summary>
        /// 8 bytes, 7539 to 7546.
        /// </summary>
        public static string GetString651()
        {
            return CachedStrings[651] ?? Decode(651, 7539, 8);
        }

        /// <summary>
        /// 12 bytes, 7547 to 7558.
        /// </summary>
        public static string GetString652()
        {
            return CachedStrings[652] ?? Decode(652, 7547, 12);
        }

        /// <summary>
        /// 36 bytes, 7559 to 7594.
        /// </summary>
        public static string GetString653()
        {
            return CachedStrings[653] ?? Decode(653, 7559, 36);
        }

        /// <summary>
        /// 12 bytes, 7595 to 7606.
        /// </summary>
        public static string GetString654()
        {
            return CachedStrings[654] ?? Decode(654, 7595, 12);
        }

        /// <summary>
        /// 11 bytes, 7607 to 7617.
        /// </summary>
        public static string GetString655()
        {
            return CachedStrings[655] ?? Decode(655, 7607, 11);
        }

        /// <summary>
        /// 9 bytes, 7618 to 7626.
        /// </summary>
        public static string GetString656()
        {
            return CachedStrings[656] ?? Decode(656, 7618, 9);
        }

        /// <summary>
        /// 12 bytes, 7627 to 7638.
        /// </summary>
        public static string GetString657()
        {
            return CachedStrings[657] ?? Decode(657, 7627, 12);
        }

        /// <summary>
        /// 13 bytes, 7639 to 7651.
        /// </summary>
        public static string GetString658()
        {
            return CachedStrings[658] ?? Decode(658, 7639, 13);
        }

        /// <summary>
        /// 17 bytes, 7652 to 7668.
        /// </summary>
        public static string GetString659()
        {
            return CachedStrings[659] ?? Decode(659, 7652, 17);
        }

        /// <summary>
        /// 16 bytes, 7669 to 7684.
        /// </summary>
        public static string GetString660()
        {
            return CachedStrings[660] ?? Decode(660, 7669, 16);
        }

        /// <summary>
        /// One byte at 7685.
        /// </summary>
        public static string GetString661()
        {
            return CachedStrings[661] ?? Decode(661, 7685, 1);
        }

        /// <summary>
        /// 3 bytes at 7686, opening seven three-byte runs through GetString668; 7686 + 7 × 3 =
        /// 7707.
        /// </summary>
        public static string GetString662()
        {
            return CachedStrings[662] ?? Decode(662, 7686, 3);
        }

        /// <summary>
        /// 3 bytes, 7689 to 7691.
        /// </summary>
        public static string GetString663()
        {
            return CachedStrings[663] ?? Decode(663, 7689, 3);
        }

        /// <summary>
        /// 3 bytes, 7692 to 7694.
        /// </summary>
        public static string GetString664()
        {
            return CachedStrings[664] ?? Decode(664, 7692, 3);
        }

        /// <summary>
        /// 3 bytes, 7695 to 7697.
        /// </summary>
        public static string GetString665()
        {
            return CachedStrings[665] ?? Decode(665, 7695, 3);
        }

        /// <summary>
        /// 3 bytes, 7698 to 7700.
        /// </summary>
        public static string GetString666()
        {
            return CachedStrings[666] ?? Decode(666, 7698, 3);
        }

        /// <summary>
        /// 3 bytes, 7701 to 7703.
        /// </summary>
        public static string GetString667()
        {
            return CachedStrings[667] ?? Decode(667, 7701, 3);
        }

        /// <summary>
        /// 3 bytes, 7704 to 7706.
        /// </summary>
        public static string GetString668()
        {
            return CachedStrings[668] ?? Decode(668, 7704, 3);
        }

        /// <summary>
        /// 15 bytes, 7707 to 7721.
        /// </summary>
        public static string GetString669()
        {
            return CachedStrings[669] ?? Decode(669, 7707, 15);
        }

        /// <summary>
        /// 14 bytes, 7722 to 7735.
        /// </summary>
        public static string GetString670()
        {
            return CachedStrings[670] ?? Decode(670, 7722, 14);
        }

        /// <summary>
        /// 10 bytes, 7736 to 7745.
        /// </summary>
        public static string GetString671()
        {
            return CachedStrings[671] ?? Decode(671, 7736, 10);
        }

        /// <summary>
        /// 2 bytes, 7746 and 7747.
        /// </summary>
        public static string GetString672()
        {
            return CachedStrings[672] ?? Decode(672, 7746, 2);
        }

        /// <summary>
        /// 27 bytes, 7748 to 7774.
        /// </summary>
        public static string GetString673()
        {
            return CachedStrings[673] ?? Decode(673, 7748, 27);
        }

        /// <summary>
        /// 10 bytes, 7775 to 7784.
        /// </summary>
        public static string GetString674()
        {
            return CachedStrings[674] ?? Decode(674, 7775, 10);
        }

        /// <summary>
        /// 27 bytes, 7785 to 7811.
        /// </summary>
        public static string GetString675()
        {
            return CachedStrings[675] ?? Decode(675, 7785, 27);
        }

        /// <summary>
        /// 5 bytes, 7812 to 7816.
        /// </summary>
        public static string GetString676()
        {
            return CachedStrings[676] ?? Decode(676, 7812, 5);
        }

        /// <summary>
        /// 8 bytes, 7817 to 7824.
        /// </summary>
        public static string GetString677()
        {
            return CachedStrings[677] ?? Decode(677, 7817, 8);
        }

        /// <summary>
        /// 27 bytes at 7825, the first of three 27-byte runs.
        /// </summary>
        public static string GetString678()
        {
            return CachedStrings[678] ?? Decode(678, 7825, 27);
        }

        /// <summary>
        /// 27 bytes, 7852 to 7878.
        /// </summary>
        public static string GetString679()
        {
            return CachedStrings[679] ?? Decode(679, 7852, 27);
        }

        /// <summary>
        /// 27 bytes, 7879 to 7905.
        /// </summary>
        public static string GetString680()
        {
            return CachedStrings[680] ?? Decode(680, 7879, 27);
        }

        /// <summary>
        /// 26 bytes, 7906 to 7931.
        /// </summary>
        public static string GetString681()
        {
            return CachedStrings[681] ?? Decode(681, 7906, 26);
        }

        /// <summary>
        /// Reads the last run, 27 bytes from 7932 to 7958, and uses slot 682, the highest slot in
        /// the 683-slot cache. Any getter added after it must start at 7932 + 27 = 7959 and needs a
        /// larger cache.
        /// </summary>
        public static string GetString682()
        {
            return CachedStrings[682] ?? Decode(682, 7932, 27);
        }

        /// <summary>
        /// Runs once, before the first access to any static member, so every getter sees an
        /// allocated cache and a fully unmasked byte array. The order inside matters: the array
        /// literal is assigned first and then unmasked in place.
        /// </summary>
        static StringTable()
        {
            // 683 slots, one for each getter index from 0 to 682; new string arrays start with
            // every slot null, which is the "not decoded yet" marker the getters test.
            CachedStrings = new string[683];
            // The literal holds the masked bytes of every run in offset order. The positions here
            // are the offsets the getters pass to Decode, so bytes cannot be reordered without
            // changing both the getters and the mask applied below.
            EncodedData = new byte[] {
                235, 224, 203, 198, 202, 202, 237, 230, 236, 214, 205, 204, 195, 213, 229, 238, 238, 194, 200, 248,
                245, 218, 141, 252, 249, 214, 130, 240, 253, 214, 245, 254, 238, 231, 201, 194, 252, 206, 199, 233,
                203, 205, 195, 192, 194, 169, 201, 224, 238, 250, 244, 201, 236, 240, 178, 205, 254, 230, 247, 248,
                248, 228, 186, 199, 133, 143, 155, 170, 129, 129, 130, 136, 129, 151, 137, 142, 136, 148, 202, 166,
                149, 149, 150, 156, 157, 139, 149, 146, 156, 186, 157, 144, 145, 146, 135, 180, 164, 184, 171, 161,
                162, 186, 191, 190, 163, 177, 180, 149, 180, 166, 163, 160, 168, 168, 172, 182, 29, 64, 149, 176,
                181, 146, 190, 162, 181, 191, 184, 160, 89, 88, 73, 91, 90, 123, 94, 76, 69, 70, 82, 114, 82, 82,
                80, 95, 95, 114, 85, 94, 110, 83, 93, 73, 87, 82, 66, 69, 98, 69, 85, 82, 111, 121, 123, 125, 97,
                204, 147, 79, 103, 106, 100, 100, 86, 117, 107, 99, 115, 119, 89, 119, 110, 126, 111, 110, 119, 125,
                89, 124, 113, 71, 120, 116, 30, 14, 9, 27, 26, 59, 30, 12, 5, 6, 18, 18, 18, 8, 167, 250, 52, 14,
                10, 60, 12, 12, 8, 24, 1, 35, 2, 30, 16, 30, 24, 52, 36, 59, 41, 58, 61, 42, 34, 4, 47, 36, 16, 45,
                39, 51, 33, 36, 40, 47, 12, 43, 63, 56, 57, 47, 1, 39, 37, 37, 44, 50, 16, 58, 218, 219, 205, 197,
                218, 202, 252, 193, 195, 215, 212, 196, 239, 202, 195, 245, 214, 218, 204, 220, 223, 205, 200, 233,
                192, 210, 215, 212, 196, 228, 192, 192, 254, 241, 237, 204, 231, 225, 246, 232, 238, 237, 229, 209,
                234, 230, 240, 241, 255, 210, 245, 254, 215, 209, 223, 220, 214, 189, 221, 244, 226, 246, 248, 197,
                152, 132, 198, 185, 130, 154, 139, 132, 140, 144, 206, 179, 137, 131, 151, 166, 149, 149, 150, 156,
                157, 139, 149, 146, 156, 128, 222, 178, 153, 153, 154, 144, 169, 191, 161, 166, 160, 134, 161, 172,
                165, 166, 179, 136, 129, 131, 171, 176, 184, 183, 189, 137, 178, 190, 168, 184, 157, 189, 181, 129,
                186, 182, 160, 176, 99, 101, 107, 104, 106, 1, 97, 72, 86, 66, 76, 113, 84, 72, 10, 117, 86, 78, 95,
                80, 80, 76, 18, 111, 93, 87, 67, 114, 89, 89, 90, 80, 105, 127, 97, 102, 96, 124, 34, 78, 109, 109,
                110, 100, 101, 115, 109, 106, 116, 82, 117, 120, 121, 122, 111, 84, 65, 81, 117, 120, 114, 100, 113,
                124, 30, 2, 15, 47, 15, 3, 31, 8, 43, 14, 7, 35, 3, 14, 0, 22, 31, 18, 12, 16, 25, 43, 14, 8, 23,
                58, 29, 22, 38, 24, 7, 28, 62, 34, 39, 39, 29, 59, 37, 63, 44, 51, 44, 32, 50, 51, 33, 4, 55, 8, 44,
                60, 57, 22, 49, 58, 2, 60, 35, 56, 34, 62, 59, 59, 249, 223, 193, 219, 192, 223, 192, 204, 214, 215,
                197, 224, 203, 244, 208, 192, 221, 246, 209, 205, 202, 214, 210, 218, 251, 222, 215, 225, 217, 196,
                221, 193, 227, 228, 230, 218, 250, 230, 254, 227, 242, 239, 225, 245, 242, 226, 194, 233, 251, 245,
                235, 250, 246, 202, 242, 249, 193, 231, 245, 246, 223, 250, 243, 220, 164, 168, 169, 173, 192, 162,
                137, 153, 131, 143, 176, 147, 137, 201, 180, 137, 143, 156, 145, 151, 141, 209, 174, 146, 150, 128,
                179, 158, 152, 153, 145, 150, 190, 162, 167, 167, 189, 225, 143, 162, 172, 173, 165, 162, 178, 174,
                171, 171, 147, 182, 185, 190, 187, 172, 149, 138, 129, 182, 185, 165, 179, 185, 150, 176, 67, 79, 77,
                96, 67, 72, 127, 72, 75, 87, 69, 79, 106, 78, 74, 78, 73, 114, 85, 94, 109, 90, 85, 73, 87, 93, 98,
                84, 85, 95, 64, 70, 67, 102, 111, 64, 64, 76, 77, 73, 44, 78, 101, 117, 103, 107, 84, 119, 117, 53,
                72, 117, 107, 120, 117, 115, 97, 61, 66, 126, 114, 100, 87, 122, 4, 5, 13, 10, 26, 6, 3, 3, 17, 77,
                35, 14, 8, 9, 1, 6, 14, 18, 23, 23, 55, 18, 29, 26, 23, 0, 32, 60, 52, 18, 29, 17, 47, 27, 58, 38,
                40, 38, 32, 40, 3, 45, 48, 32, 53, 52, 33, 43, 20, 46, 42, 28, 44, 44, 40, 56, 33, 3, 34, 62, 48,
                62, 56, 48, 235, 197, 216, 200, 221, 220, 201, 195, 242, 238, 240, 240, 229, 200, 202, 203, 223, 216,
                204, 208, 209, 209, 232, 196, 194, 214, 241, 225, 251, 231, 229, 246, 229, 229, 230, 236, 237, 251,
                229, 226, 236, 215, 249, 241, 227, 197, 212, 200, 202, 202, 219, 246, 240, 241, 249, 254, 230, 250,
                255, 255, 194, 238, 228, 240, 169, 187, 154, 134, 136, 134, 128, 136, 182, 154, 144, 132, 170, 183,
                150, 138, 156, 146, 148, 156, 170, 134, 140, 152, 167, 186, 190, 178, 183, 179, 218, 184, 175, 191,
                169, 165, 158, 189, 163, 227, 146, 175, 181, 166, 175, 169, 183, 235, 136, 180, 188, 170, 157, 176,
                178, 179, 183, 176, 164, 184, 185, 185, 167, 251, 105, 68, 70, 71, 75, 76, 88, 68, 77, 77, 105, 76,
                71, 64, 65, 86, 106, 106, 113, 119, 125, 126, 120, 19, 127, 86, 68, 80, 90, 103, 70, 90, 36, 91, 100,
                124, 105, 102, 98, 126, 44, 81, 111, 101, 117, 68, 107, 107, 116, 126, 123, 109, 119, 112, 114, 110,
                60, 80, 127, 127, 120, 114, 119, 97, 3, 4, 6, 32, 3, 14, 11, 8, 17, 48, 39, 38, 20, 18, 10, 1, 28,
                20, 10, 20, 59, 28, 16, 20, 2, 0, 21, 54, 4, 2, 26, 17, 44, 36, 58, 36, 5, 61, 41, 36, 49, 4, 50,
                52, 40, 35, 34, 42, 40, 54, 20, 56, 45, 60, 52, 56, 21, 33, 37, 63, 50, 49, 59, 39, 199, 249, 205,
                202, 198, 219, 201, 206, 201, 234, 238, 226, 231, 227, 138, 232, 223, 207, 217, 213, 238, 205, 211,
                147, 226, 223, 197, 214, 223, 217, 199, 155, 216, 228, 236, 250, 205, 224, 226, 227, 231, 224, 244,
                232, 233, 233, 247, 171, 217, 244, 246, 247, 251, 252, 232, 244, 253, 253, 217, 252, 247, 240, 241,
                230, 188, 185, 169, 156, 157, 137, 153, 133, 144, 150, 142, 134, 178, 158, 148, 163, 155, 136, 157,
                184, 139, 140, 154, 136, 154, 129, 133, 159, 145, 163, 141, 133, 141, 174, 170, 166, 166, 189, 184,
                140, 183, 176, 166, 180, 174, 181, 177, 171, 189, 143, 161, 169, 153, 186, 174, 168, 188, 183, 181,
                165, 130, 174, 164, 145, 88, 78, 65, 76, 77, 68, 120, 84, 82, 119, 69, 72, 74, 69, 72, 64, 89, 83,
                108, 64, 78, 105, 83, 81, 94, 81, 92, 84, 85, 95, 125, 123, 73, 74, 76, 39, 67, 106, 120, 108, 110,
                83, 114, 110, 40, 87, 104, 112, 125, 114, 118, 106, 48, 77, 115, 121, 97, 80, 127, 127, 120, 114,
                119, 97, 3, 4, 6, 26, 64, 44, 3, 3, 12, 6, 3, 21, 15, 8, 10, 44, 23, 26, 31, 28, 13, 41, 41, 60, 7,
                0, 22, 4, 30, 5, 1, 27, 45, 31, 49, 57, 12, 35, 41, 46, 42, 2, 53, 50, 32, 50, 44, 55, 47, 53, 63,
                13, 39, 47, 12, 47, 61, 53, 57, 61, 0, 50, 38, 55, 195, 197, 204, 220, 192, 200, 235, 200, 209, 192,
                200, 211, 199, 210, 198, 209, 236, 222, 202, 219, 215, 209, 216, 200, 220, 212, 247, 212, 197, 212,
                220, 194, 239, 226, 251, 250, 250, 193, 249, 224, 239, 230, 242, 226, 233, 227, 225, 196, 239, 232,
                254, 236, 246, 237, 233, 243, 245, 199, 233, 225, 243, 222, 250, 227, 139, 135, 129, 141, 206, 159,
                158, 130, 132, 138, 140, 132, 198, 147, 157, 149, 159, 219, 158, 150, 140, 223, 172, 176, 200, 211,
                139, 193, 139, 217, 212, 186, 164, 167, 177, 233, 155, 159, 190, 162, 164, 170, 172, 164, 230, 179,
                189, 181, 191, 168, 248, 182, 172, 255, 154, 177, 179, 176, 184, 162, 162, 182, 188, 185, 10, 74,
                90, 76, 14, 78, 64, 65, 77, 84, 69, 69, 8, 119, 86, 74, 92, 82, 84, 112, 80, 75, 89, 79, 92, 117,
                123, 112, 88, 77, 85, 93, 102, 76, 109, 126, 103, 97, 104, 104, 78, 107, 119, 117, 98, 102, 101, 125,
                42, 122, 96, 40, 127, 101, 44, 124, 104, 34, 81, 115, 101, 99, 117, 123, 14, 9, 13, 0, 10, 10, 60,
                31, 13, 5, 9, 13, 3, 51, 22, 12, 23, 22, 29, 23, 26, 12, 8, 11, 37, 22, 2, 26, 5, 3, 27, 19, 44, 56,
                43, 33, 60, 46, 57, 47, 39, 45, 12, 32, 35, 41, 35, 32, 110, 117, 110, 108, 112, 105, 100, 115, 106,
                98, 96, 127, 111, 37, 101, 39, 152, 216, 220, 206, 221, 158, 130, 157, 146, 144, 151, 129, 142, 244,
                150, 150, 143, 241, 234, 144, 243, 159, 245, 245, 131, 157, 129, 248, 254, 133, 154, 132, 195, 195,
                187, 167, 191, 198, 196, 185, 172, 178, 238, 238, 229, 239, 164, 235, 243, 248, 240, 237, 190, 246,
                241, 237, 254, 246, 253, 244, 248, 227, 253, 240, 152, 159, 201, 221, 214, 187, 149, 157, 170, 161,
                180, 128, 158, 213, 166, 128, 128, 185, 148, 156, 157, 151, 220, 184, 188, 211, 193, 193, 198, 197,
                193, 213, 231, 235, 240, 233, 182, 239, 251, 253, 226, 187, 224, 243, 243, 247, 228, 232, 250, 136,
                234, 234, 235, 149, 142, 253, 183, 186, 190, 183, 21, 107, 179, 176, 68, 120, 92, 122, 90, 67, 66,
                87, 102, 68, 4, 103, 109, 75, 69, 86, 73, 94, 124, 85, 91, 74, 94, 79, 92, 75, 99, 114, 89, 66, 90,
                65, 92, 110, 56, 108, 63, 106, 62, 104, 49, 102, 52, 118, 55, 112, 54, 114, 41, 75, 116, 120, 106,
                122, 95, 114, 103, 125, 100, 53, 66, 110, 100, 49, 38, 63, 17, 25, 61, 27, 11, 3, 13, 0, 8, 65, 8,
                14, 7, 13, 14, 91, 17, 20, 14, 19, 25, 16, 23, 29, 4, 24, 19, 5, 0, 59, 37, 63, 43, 33, 11, 33, 40,
                25, 59, 51, 37, 15, 41, 51, 39, 45, 9, 47, 57, 43, 42, 11, 37, 45, 55, 5, 3, 37, 55, 37, 32, 3, 239,
                197, 204, 204, 250, 221, 197, 192, 207, 209, 197, 210, 211, 203, 208, 159, 154, 244, 243, 237, 204,
                214, 209, 208, 159, 130, 228, 195, 223, 218, 217, 152, 186, 223, 250, 224, 227, 226, 161, 200, 240,
                241, 239, 243, 188, 167, 210, 224, 232, 249, 241, 247, 250, 234, 242, 250, 247, 253, 176, 202, 203,
                217, 251, 246, 130, 203, 134, 128, 141, 135, 152, 205, 139, 142, 144, 141, 131, 138, 129, 139, 142,
                146, 157, 139, 138, 222, 220, 208, 210, 173, 145, 191, 153, 131, 151, 157, 153, 191, 169, 187, 186,
                170, 152, 162, 178, 141, 175, 181, 165, 175, 151, 177, 187, 169, 172, 188, 156, 176, 168, 169, 189,
                190, 158, 190, 162, 180, 188, 134, 94, 74, 90, 93, 92, 97, 67, 89, 65, 75, 115, 85, 71, 85, 80, 65,
                116, 84, 76, 90, 86, 108, 72, 92, 64, 71, 126, 94, 66, 84, 92, 102, 126, 106, 122, 125, 65, 105, 106,
                126, 103, 119, 97, 79, 105, 115, 103, 109, 95, 117, 124, 124, 74, 112, 108, 83, 125, 103, 115, 121,
                83, 121, 112, 112, 40, 4, 28, 29, 1, 2, 34, 2, 22, 0, 8, 36, 8, 3, 22, 43, 21, 15, 27, 17, 59, 17,
                24, 25, 60, 28, 4, 18, 30, 50, 26, 17, 4, 36, 60, 42, 38, 10, 34, 41, 13, 37, 38, 50, 35, 51, 0, 44,
                63, 123, 28, 56, 42, 58, 53, 103, 114, 115, 56, 48, 34, 119, 49, 60, 196, 206, 198, 137, 235, 215,
                207, 200, 210, 215, 201, 206, 200, 157, 132, 236, 212, 200, 221, 203, 202, 239, 211, 212, 220, 199,
                249, 223, 197, 210, 198, 193, 218, 231, 233, 253, 235, 198, 226, 254, 231, 241, 244, 195, 244, 230,
                231, 238, 255, 239, 209, 247, 237, 250, 238, 233, 211, 253, 247, 253, 243, 166, 221, 251, 153, 142,
                154, 157, 175, 129, 139, 129, 135, 215, 147, 142, 138, 139, 196, 139, 147, 152, 144, 141, 222, 143,
                157, 142, 129, 154, 149, 131, 147, 153, 213, 188, 164, 184, 173, 187, 186, 142, 162, 170, 174, 166,
                242, 136, 168, 180, 161, 183, 174, 154, 182, 190, 178, 186, 239, 148, 188, 160, 181, 163, 162, 146,
                186, 177, 122, 71, 73, 93, 75, 102, 66, 94, 71, 81, 84, 113, 23, 110, 74, 86, 95, 73, 76, 105, 12,
                118, 82, 78, 87, 65, 68, 97, 5, 126, 90, 70, 111, 121, 124, 95, 97, 122, 120, 104, 38, 84, 101, 115,
                109, 116, 112, 106, 124, 125, 108, 105, 107, 46, 105, 47, 81, 124, 126, 127, 115, 116, 96, 112, 14,
                41, 13, 8, 3, 39, 9, 4, 5, 11, 20, 37, 20, 14, 8, 9, 50, 20, 20, 28, 13, 44, 15, 9, 23, 3, 35, 19,
                37, 3, 17, 18, 3, 3, 4, 38, 47, 43, 31, 56, 50, 51, 47, 51, 50, 1, 45, 55, 41, 47, 8, 43, 49, 57,
                53, 49, 55, 0, 57, 63, 49, 59, 49, 5, 198, 202, 220, 204, 138, 232, 217, 196, 198, 135, 235, 219,
                196, 194, 222, 129, 246, 217, 221, 195, 154, 241, 211, 207, 223, 251, 223, 221, 211, 196, 230, 220,
                249, 238, 192, 230, 226, 234, 255, 221, 237, 240, 244, 210, 245, 242, 244, 245, 245, 233, 236, 202,
                252, 204, 232, 232, 247, 231, 234, 244, 218, 197, 208, 198, 164, 132, 156, 138, 134, 172, 153, 153,
                172, 140, 148, 130, 142, 164, 145, 145, 187, 181, 151, 141, 157, 151, 191, 136, 134, 182, 164, 158,
                134, 185, 155, 129, 169, 163, 139, 188, 186, 138, 142, 162, 182, 183, 175, 172, 136, 168, 176, 166,
                178, 152, 173, 173, 140, 145, 179, 169, 177, 187, 147, 164, 162, 147, 154, 186, 94, 72, 64, 122, 70,
                70, 74, 89, 114, 76, 83, 103, 106, 97, 76, 99, 88, 107, 84, 88, 74, 90, 116, 88, 91, 84, 88, 69,
                116, 96, 93, 81, 126, 99, 74, 101, 125, 123, 94, 75, 81, 115, 115, 117, 85, 119, 98, 105, 92, 116,
                106, 116, 123, 119, 79, 126, 96, 118, 103, 67, 121, 96, 91, 123, 11, 17, 92, 8, 20, 92, 13, 23, 80,
                2, 26, 15, 50, 15, 13, 6, 17, 21, 29, 10, 13, 58, 18, 25, 34, 31, 17, 5, 19, 56, 2, 16, 56, 35, 41,
                39, 41, 28, 56, 37, 17, 55, 51, 18, 50, 37, 23, 49, 40, 8, 44, 43, 111, 12, 40, 47, 96, 0, 36, 34,
                34, 48, 0, 39, 194, 255, 218, 221, 250, 221, 223, 249, 208, 193, 244, 211, 212, 243, 214, 215, 139,
                239, 202, 203, 140, 235, 206, 206, 198, 212, 230, 128, 224, 134, 226, 215, 220, 186, 222, 251, 216,
                190, 248, 219, 179, 240, 243, 245, 208, 182, 247, 227, 246, 205, 170, 207, 172, 201, 254, 203, 160,
                197, 226, 199, 164, 227, 194, 167, 153, 152, 156, 191, 220, 156, 138, 129, 180, 208, 182, 210, 176,
                133, 178, 214, 172, 137, 174, 202, 138, 169, 207, 142, 129, 135, 166, 194, 133, 145, 152, 162, 163,
                165, 163, 172, 162, 137, 160, 164, 178, 149, 175, 180, 178, 162, 170, 137, 191, 181, 191, 173, 182,
                137, 179, 168, 166, 182, 190, 153, 179, 190, 179, 189, 94, 101, 71, 93, 77, 71, 111, 88, 86, 106, 78,
                79, 67, 85, 106, 74, 78, 88, 80, 122, 75, 75, 115, 72, 70, 86, 66, 119, 90, 86, 90, 82, 111, 95, 96,
                96, 109, 100, 98, 104, 113, 112, 70, 109, 103, 105, 99, 96, 77, 114, 124, 109, 118, 72, 121, 127, 70,
                123, 121, 114, 125, 121, 113, 102, 25, 59, 7, 43, 40, 3, 13, 14, 10, 16, 20, 0, 14, 11, 49, 72, 42,
                9, 23, 31, 23, 19, 88, 45, 0, 28, 22, 24, 26, 18, 32, 12, 58, 46, 24, 59, 33, 41, 37, 33, 39, 7, 41,
                50, 50, 38, 42, 38, 63, 127, 11, 45, 63, 61, 9, 41, 43, 35, 116, 2, 34, 54, 54, 19, 198, 223, 209,
                217, 138, 255, 192, 204, 214, 198, 244, 216, 214, 194, 197, 221, 139, 228, 205, 202, 219, 205, 221,
                199, 130, 236, 197, 194, 211, 197, 231, 208, 227, 255, 237, 254, 231, 225, 231, 232, 238, 244, 233,
                239, 237, 226, 232, 218, 244, 244, 234, 244, 255, 243, 222, 205, 243, 234, 241, 233, 224, 239, 226,
                236, 136, 143, 169, 205, 170, 157, 133, 129, 142, 176, 136, 128, 150, 130, 165, 157, 147, 136, 171,
                137, 159, 156, 149, 147, 149, 160, 132, 144, 132, 131, 181, 155, 173, 167, 173, 153, 167, 187, 175,
                165, 129, 170, 178, 162, 170, 162, 128, 172, 187, 182, 189, 173, 187, 173, 147, 173, 183, 189, 185,
                191, 177, 150, 186, 178, 70, 78, 12, 83, 66, 77, 64, 91, 82, 91, 86, 81, 95, 3, 102, 68, 73, 94, 107,
                81, 95, 79, 89, 106, 83, 64, 88, 84, 68, 68, 123, 91, 89, 104, 122, 108, 121, 124, 67, 99, 72, 108,
                105, 111, 114, 117, 113, 107, 126, 87, 121, 119, 121, 115, 115, 126, 122, 51, 120, 126, 100, 126,
                110, 122, 4, 31, 9, 5, 34, 14, 2, 10, 14, 12, 3, 9, 70, 17, 1, 23, 14, 18, 19, 24, 18, 45, 25, 30,
                26, 7, 21, 18, 29, 60, 6, 16, 35, 56, 4, 40, 61, 44, 36, 40, 7, 47, 44, 40, 54, 52, 33, 7, 59, 53,
                54, 56, 48, 58, 50, 49, 61, 48, 56, 22, 19, 3, 124, 119, 136, 135, 138, 139, 135, 255, 222, 194,
                196, 202, 204, 196, 238, 200, 200, 192, 201, 253, 202, 214, 208, 203, 236, 207, 221, 213, 217, 221,
                211, 255, 219, 217, 239, 248, 196, 236, 232, 251, 220, 255, 237, 229, 233, 237, 227, 189, 164, 165,
                252, 244, 234, 185, 251, 231, 232, 239, 231, 224, 249, 254, 248, 183, 250, 250, 158, 203, 142, 134,
                155, 129, 136, 189, 142, 130, 148, 132, 178, 143, 141, 134, 145, 149, 157, 138, 141, 154, 146, 208,
                167, 160, 220, 223, 191, 153, 135, 144, 184, 191, 155, 170, 188, 170, 187, 255, 157, 130, 178, 179,
                167, 190, 245, 140, 180, 168, 189, 171, 170, 140, 191, 175, 183, 164, 225, 142, 151, 165, 166, 180,
                83, 25, 100, 106, 125, 112, 28, 97, 105, 112, 127, 16, 111, 73, 87, 64, 72, 79, 107, 90, 76, 90, 75,
                9, 109, 99, 95, 93, 87, 69, 81, 21, 88, 110, 97, 97, 107, 80, 59, 68, 108, 112, 101, 115, 114, 84,
                103, 119, 127, 108, 43, 70, 78, 112, 112, 124, 96, 118, 48, 67, 115, 126, 124, 112, 53, 82, 36, 42,
                61, 48, 93, 1, 16, 2, 26, 42, 42, 32, 85, 87, 72, 73, 73, 79, 77, 73, 78, 77, 65, 67, 66, 69, 68,
                64, 69, 91, 120, 122, 102, 127, 124, 97, 121, 124, 114, 119, 114, 116, 112, 113, 112, 113, 98, 127,
                30, 60, 45, 43, 23, 49, 20, 54, 35, 37, 29, 59, 7, 58, 198, 199, 136, 199, 199, 204, 196, 217, 130,
                211, 193, 210, 213, 206, 193, 215, 223, 213, 153, 237, 204, 214, 209, 208, 159, 129, 246, 212, 197,
                195, 221, 210, 225, 238, 225, 253, 253, 228, 224, 236, 241, 240, 229, 210, 229, 239, 246, 228, 239,
                249, 253, 247, 250, 234, 238, 254, 250, 254, 245, 226, 229, 242, 230, 217, 133, 136, 128, 139, 135,
                131, 136, 174, 141, 135, 133, 168, 181, 199, 179, 200, 173, 158, 138, 141, 155, 139, 212, 141, 219,
                211, 185, 161, 180, 155, 188, 176, 139, 130, 152, 139, 184, 135, 137, 128, 139, 147, 130, 137, 131,
                133, 141, 142, 147, 156, 158, 184, 183, 179, 185, 185, 242, 167, 191, 241, 164, 178, 167, 186, 70,
                93, 77, 9, 124, 64, 72, 110, 77, 77, 78, 68, 69, 83, 77, 74, 84, 72, 24, 74, 91, 77, 74, 84, 81, 86,
                113, 68, 69, 81, 247, 137, 98, 121, 125, 103, 105, 92, 120, 100, 112, 109, 112, 109, 103, 115, 112,
                96, 76, 126, 106, 106, 106, 122, 117, 123, 103, 125, 119, 88, 88, 84, 85, 81, 68, 38, 13, 29, 15, 3,
                60, 31, 13, 77, 48, 13, 19, 0, 13, 11, 9, 85, 42, 22, 26, 12, 63, 18, 28, 29, 21, 18, 2, 30, 27,
                27, 57, 101, 31, 32, 32, 43, 35, 58, 49, 109, 22, 19, 104, 17, 54, 23, 63, 40, 55, 44, 44, 60, 57,
                46, 16, 63, 53, 50, 62, 51, 61, 54, 193, 206, 228, 200, 204, 202, 192, 239, 208, 198, 201, 213, 195,
                235, 197, 199, 223, 215, 240, 214, 219, 215, 217, 241, 211, 209, 213, 221, 228, 214, 208, 220, 255,
                248, 206, 232, 253, 234, 192, 236, 224, 230, 236, 210, 246, 230, 232, 241, 220, 247, 249, 247, 237,
                252, 244, 209, 243, 241, 245, 253, 197, 231, 245, 249, 158, 184, 156, 140, 137, 163, 141, 143, 135,
                143, 146, 135, 149, 148, 144, 150, 137, 157, 148, 145, 152, 157, 154, 187, 147, 128, 149, 188, 153,
                147, 145, 184, 163, 191, 142, 168, 189, 170, 169, 164, 172, 176, 165, 168, 178, 174, 163, 167, 191,
                178, 188, 170, 187, 182, 168, 180, 181, 247, 134, 142, 130, 174, 164, 176, 14, 125, 119, 111, 65, 93,
                65, 121, 91, 83, 69, 5, 112, 120, 119, 76, 94, 94, 110, 102, 92, 86, 79, 112, 91, 71, 68, 84, 96,
                104, 89, 92, 126, 77, 105, 122, 107, 92, 105, 100, 118, 102, 32, 48, 34, 83, 125, 117, 127, 90, 109,
                106, 120, 106, 116, 111, 103, 125, 119, 49, 98, 110, 100, 83, 6, 10, 11, 1, 11, 7, 28, 15, 18, 51,
                18, 14, 4, 11, 1, 8, 9, 91, 31, 28, 10, 11, 21, 19, 21, 83, 4, 25, 19, 87, 4, 7, 37, 45, 33, 37, 43,
                111, 36, 40, 43, 36, 40, 53, 102, 48, 44, 44, 54, 62, 120, 41, 44, 48, 63, 56, 33, 32, 57, 63, 49,
                119, 53, 117, 196, 206, 223, 137, 221, 202, 192, 200, 193, 215, 201, 206, 200, 135, 205, 203, 154,
                207, 208, 220, 158, 251, 239, 233, 228, 147, 196, 208, 212, 219, 209, 197, 195, 197, 203, 200, 202,
                161, 193, 232, 246, 226, 236, 209, 244, 232, 170, 213, 246, 238, 255, 240, 240, 236, 178, 207, 253,
                247, 227, 210, 249, 249, 250, 240, 137, 159, 129, 134, 128, 156, 194, 189, 144, 140, 144, 132, 148,
                147, 141, 128, 137, 213, 170, 156, 141, 144, 137, 143, 145, 150, 131, 176, 148, 132, 128, 148, 164,
                175, 137, 171, 130, 174, 174, 168, 174, 130, 162, 178, 178, 166, 170, 161, 150, 186, 186, 188, 178,
                158, 168, 169, 179, 176, 184, 176, 180, 187, 177, 135, 69, 79, 91, 122, 75, 67, 73, 78, 86, 76, 82,
                109, 71, 69, 65, 73, 110, 94, 64, 77, 127, 74, 79, 86, 94, 90, 94, 90, 67, 89, 83, 97, 107, 105, 74,
                104, 123, 105, 99, 127, 111, 66, 98, 102, 116, 98, 109, 99, 127, 117, 91, 120, 110, 107, 117, 114,
                124, 81, 117, 120, 114, 100, 113, 124, 30, 2, 15, 37, 15, 13, 9, 1, 32, 15, 5, 2, 14, 43, 5, 7, 31,
                23, 58, 22, 22, 13, 9, 19, 21, 22, 30, 36, 24, 19, 39, 1, 35, 38, 37, 57, 34, 46, 56, 40, 14, 34, 34,
                36, 42, 5, 43, 41, 46, 40, 20, 56, 60, 58, 48, 30, 51, 33, 34, 56, 51, 37, 0, 52, 200, 199, 205, 225,
                203, 206, 200, 200, 208, 224, 207, 197, 195, 243, 197, 199, 214, 222, 240, 220, 223, 219, 217, 207,
                241, 220, 222, 215, 223, 208, 193, 199, 235, 255, 231, 251, 205, 238, 252, 249, 235, 236, 238, 194,
                233, 233, 234, 224, 249, 239, 253, 253, 204, 240, 248, 238, 209, 242, 224, 229, 255, 248, 250, 214,
                133, 133, 134, 140, 141, 155, 133, 130, 140, 179, 129, 147, 135, 138, 129, 145, 159, 137, 139, 181,
                159, 157, 153, 145, 182, 150, 131, 152, 145, 153, 149, 129, 163, 164, 166, 133, 175, 173, 169, 161,
                134, 166, 179, 168, 161, 169, 165, 177, 179, 180, 182, 137, 178, 190, 191, 184, 154, 188, 188, 181,
                179, 165, 144, 167, 67, 71, 68, 64, 64, 72, 126, 76, 70, 74, 79, 109, 71, 69, 65, 73, 127, 67, 93,
                90, 75, 75, 85, 82, 92, 127, 81, 83, 83, 91, 114, 92, 100, 106, 100, 77, 103, 98, 105, 99, 113, 106,
                111, 111, 117, 75, 101, 103, 127, 119, 80, 124, 119, 120, 116, 105, 70, 114, 114, 125, 115, 95, 113,
                116, 14, 14, 26, 33, 1, 3, 9, 33, 13, 0, 1, 21, 15, 8, 10, 41, 27, 25, 29, 21, 54, 16, 16, 24, 34,
                18, 4, 5, 19, 5, 26, 57, 43, 41, 45, 37, 6, 32, 32, 40, 49, 15, 33, 35, 35, 43, 13, 18, 25, 52, 54,
                55, 59, 60, 40, 52, 61, 61, 2, 56, 52, 53, 59, 59, 227, 198, 207, 152, 152, 230, 251, 238, 205, 205,
                206, 196, 197, 211, 205, 202, 212, 233, 209, 219, 220, 208, 210, 244, 223, 212, 131, 131, 250, 210,
                218, 210, 254, 227, 220, 232, 236, 227, 233, 197, 231, 226, 228, 228, 244, 202, 229, 236, 244, 201,
                247, 253, 205, 250, 240, 248, 241, 231, 255, 227, 218, 246, 246, 240, 134, 191, 141, 145, 154, 162,
                141, 131, 151, 130, 140, 178, 131, 147, 145, 149, 168, 154, 156, 144, 145, 177, 137, 144, 144, 150,
                130, 190, 144, 191, 155, 153, 175, 184, 132, 168, 172, 170, 160, 130, 160, 166, 174, 141, 167, 165,
                161, 169, 149, 189, 190, 150, 176, 143, 176, 188, 166, 182, 132, 168, 166, 178, 152, 180, 72, 78,
                68, 125, 75, 87, 88, 125, 80, 76, 70, 72, 74, 66, 119, 76, 64, 94, 116, 88, 92, 90, 80, 111, 83, 87,
                89, 68, 69, 101, 85, 81, 99, 100, 68, 104, 108, 106, 96, 95, 103, 117, 101, 115, 117, 98, 70, 106,
                118, 111, 107, 85, 127, 125, 121, 113, 64, 124, 116, 82, 121, 121, 122, 112, 9, 31, 1, 6, 0, 59, 21,
                29, 7, 47, 1, 3, 3, 11, 48, 0, 2, 15, 42, 22, 11, 17, 24, 20, 28, 20, 60, 16, 20, 18, 24, 38, 41,
                57, 45, 62, 26, 46, 46, 33, 39, 11, 37, 32, 34, 34, 54, 22, 46, 50, 53, 52, 46, 51, 61, 41, 55, 31,
                49, 51, 51, 59, 7, 33, 216, 206, 198, 206, 218, 199, 239, 193, 195, 208, 211, 233, 195, 198, 192,
                192, 200, 232, 204, 203, 219, 209, 219, 201, 218, 255, 209, 211, 211, 219, 231, 193, 248, 226, 230,
                249, 226, 238, 248, 249, 231, 207, 225, 227, 227, 235, 215, 241, 232, 242, 246, 233, 242, 254, 232,
                233, 247, 253, 227, 229, 249, 213, 213, 251, 173, 142, 128, 155, 155, 129, 139, 158, 145, 139, 142,
                136, 146, 147, 182, 140, 152, 153, 151, 151, 183, 146, 155, 204, 196, 160, 132, 131, 159, 153, 132,
                153, 171, 191, 188, 172, 160, 188, 184, 162, 128, 130, 174, 134, 163, 175, 182, 176, 180, 188, 171,
                170, 182, 177, 181, 169, 166, 129, 185, 179, 180, 184, 186, 156, 71, 76, 27, 27, 122, 78, 71, 72,
                100, 81, 79, 76, 98, 84, 80, 83, 104, 90, 92, 80, 81, 107, 84, 79, 87, 82, 84, 124, 122, 86, 86, 80,
                102, 95, 122, 96, 99, 67, 109, 111, 103, 111, 84, 120, 118, 98, 80, 100, 120, 119, 125, 81, 123, 126,
                120, 120, 96, 70, 126, 101, 115, 101, 88, 116, 8, 14, 4, 63, 15, 29, 5, 12, 12, 23, 19, 45, 7, 5,
                1, 9, 12, 30, 10, 27, 23, 17, 24, 8, 28, 20, 21, 31, 41, 19, 27, 5, 58, 46, 36, 61, 43, 16, 60,
                33, 35, 55, 52, 36, 48, 34, 54, 39, 51, 53, 60, 44, 48, 56, 57, 51, 13, 54, 57, 63, 44, 50, 56, 59,
                207, 244, 216, 197, 207, 219, 216, 200, 212, 198, 210, 195, 207, 201, 192, 208, 212, 220, 221, 215,
                225, 211, 221, 223, 215, 223, 239, 208, 195, 196, 195, 212, 226, 231, 215, 250, 235, 230, 248, 232,
                236, 245, 229, 243, 228, 238, 234, 225, 239, 245, 255, 252, 240, 192, 240, 252, 240, 246, 252, 206,
                244, 242, 253, 241, 143, 157, 141, 155, 140, 134, 130, 137, 151, 141, 135, 132, 136, 184, 136, 132,
                152, 158, 148, 166, 156, 154, 149, 153, 151, 172, 128, 131, 153, 145, 157, 153, 175, 148, 169, 167,
                190, 174, 191, 190, 167, 173, 182, 164, 180, 165, 173, 171, 190, 174, 182, 190, 187, 177, 131, 177,
                179, 177, 181, 189, 137, 178, 166, 166, 94, 78, 91, 118, 94, 93, 67, 75, 75, 79, 127, 64, 72, 87,
                69, 86, 73, 94, 86, 79, 91, 77, 94, 84, 92, 87, 69, 95, 81, 82, 90, 106, 102, 106, 106, 108, 98, 80,
                98, 120, 112, 92, 108, 104, 104, 108, 119, 115, 127, 105, 122, 112, 112, 123, 105, 115, 117, 118,
                126, 78, 122, 118, 118, 112, 6, 52, 6, 28, 28, 48, 30, 8, 1, 11, 20, 18, 16, 2, 22, 7, 19, 21, 28,
                12, 16, 24, 25, 19, 45, 31, 17, 19, 19, 27, 43, 6, 62, 46, 47, 22, 61, 59, 57, 57, 56, 38, 54, 36,
                52, 37, 45, 43, 62, 46, 54, 62, 59, 49, 3, 49, 51, 49, 53, 61, 9, 36, 32, 60, 216, 197, 216, 197,
                207, 219, 216, 200, 253, 197, 204, 192, 200, 212, 199, 205, 229, 200, 204, 220, 217, 201, 217, 207,
                208, 218, 222, 213, 195, 217, 211, 208, 228, 212, 228, 232, 236, 234, 224, 210, 241, 247, 233, 243,
                232, 247, 232, 228, 238, 239, 253, 198, 243, 246, 232, 233, 251, 244, 230, 244, 228, 245, 253, 251,
                142, 158, 134, 142, 139, 129, 179, 129, 131, 129, 133, 141, 185, 148, 144, 140, 136, 149, 136, 149,
                159, 139, 136, 152, 173, 128, 132, 148, 145, 129, 145, 135, 168, 162, 166, 173, 187, 161, 171, 168,
                172, 156, 180, 179, 167, 162, 163, 160, 168, 132, 171, 173, 177, 172, 175, 171, 183, 161, 178, 184,
                184, 179, 161, 187, 77, 78, 70, 118, 90, 93, 77, 72, 69, 70, 82, 126, 85, 83, 81, 64, 78, 65, 93,
                111, 91, 77, 79, 73, 87, 90, 86, 68, 88, 80, 5, 99, 111, 121, 123, 125, 107, 102, 106, 120, 108,
                100, 50, 87, 99, 117, 119, 113, 127, 114, 126, 108, 112, 120, 47, 75, 119, 97, 99, 101, 115, 126,
                114, 96, 4, 12, 36, 8, 12, 10, 0, 59, 7, 17, 19, 21, 3, 14, 2, 16, 20, 28, 11, 11, 23, 15, 12, 24,
                28, 33, 25, 19, 20, 24, 26, 60, 39, 44, 121, 127, 24, 42, 62, 62, 54, 38, 41, 39, 51, 41, 35, 54,
                40, 50, 40, 41, 59, 49, 14, 52, 48, 49, 63, 63, 31, 58, 51, 102, 152, 253, 221, 232, 219, 220, 202,
                216, 202, 209, 213, 207, 193, 243, 221, 213, 246, 218, 218, 220, 210, 233, 201, 255, 199, 199, 196,
                222, 216, 245, 224, 208, 242, 255, 222, 252, 204, 250, 248, 249, 237, 237, 214, 213, 227, 255, 240,
                211, 239, 217, 237, 237, 234, 240, 242, 202, 198, 246, 232, 229, 192, 226, 214, 224, 158, 159, 135,
                135, 180, 187, 137, 149, 150, 181, 181, 162, 137, 137, 138, 128, 153, 143, 145, 150, 144, 173, 149,
                159, 144, 156, 158, 184, 155, 144, 197, 195, 156, 158, 139, 166, 160, 161, 169, 174, 182, 170, 175,
                175, 148, 174, 166, 167, 181, 181, 145, 180, 185, 236, 238, 139, 167, 133, 181, 163, 180, 190, 186,
                177, 95, 69, 79, 101, 79, 77, 73, 65, 117, 66, 83, 73, 67, 85, 87, 105, 91, 89, 93, 85, 105, 86, 82,
                86, 87, 95, 116, 88, 91, 82, 90, 70, 99, 100, 102, 122, 66, 110, 110, 104, 110, 84, 105, 111, 109,
                98, 104, 73, 123, 121, 125, 117, 87, 81, 95, 92, 86, 61, 93, 116, 98, 118, 120, 69, 24, 4, 70, 57,
                2, 26, 11, 4, 12, 16, 78, 51, 9, 3, 23, 38, 21, 21, 22, 28, 29, 11, 21, 18, 28, 0, 94, 33, 4, 24, 4,
                16, 56, 63, 33, 44, 61, 97, 30, 36, 32, 33, 47, 47, 15, 42, 37, 34, 63, 40, 17, 30, 29, 48, 50, 51,
                55, 48, 36, 56, 57, 57, 6, 60, 200, 201, 199, 199, 231, 194, 203, 156, 148, 234, 231, 226, 201, 201,
                202, 192, 217, 207, 209, 214, 208, 237, 213, 223, 208, 220, 222, 248, 219, 208, 135, 135, 195, 195,
                203, 230, 224, 225, 233, 238, 246, 234, 239, 239, 212, 238, 230, 231, 245, 245, 209, 244, 249, 174,
                170, 212, 218, 208, 255, 255, 248, 242, 247, 225, 131, 132, 134, 187, 135, 141, 142, 130, 140, 170,
                141, 134, 213, 213, 173, 174, 185, 148, 150, 151, 155, 156, 136, 148, 157, 157, 162, 152, 148, 149,
                155, 155, 131, 166, 175, 248, 248, 134, 135, 142, 173, 173, 174, 164, 165, 179, 173, 170, 180, 137,
                177, 187, 188, 176, 178, 148, 191, 180, 227, 227, 159, 132, 151, 186, 68, 69, 77, 74, 90, 70, 67,
                67, 112, 74, 66, 67, 73, 73, 109, 72, 93, 10, 14, 112, 109, 124, 83, 83, 92, 86, 83, 69, 95, 88, 90,
                103, 99, 105, 106, 102, 96, 70, 97, 106, 49, 49, 80, 76, 69, 104, 106, 107, 127, 120, 108, 112, 113,
                113, 78, 116, 112, 113, 127, 127, 95, 122, 115, 36, 92, 59, 37, 42, 1, 1, 2, 8, 1, 23, 9, 14, 8,
                53, 13, 7, 24, 20, 22, 48, 19, 24, 79, 79, 34, 34, 51, 30, 24, 25, 17, 22, 62, 34, 39, 39, 28, 38,
                46, 47, 45, 45, 9, 44, 33, 118, 114, 21, 11, 24, 55, 55, 48, 58, 63, 41, 59, 60, 62, 3, 63, 53, 54,
                58, 196, 226, 197, 206, 157, 157, 254, 194, 198, 224, 207, 207, 200, 194, 199, 209, 211, 212, 214,
                235, 215, 221, 222, 210, 220, 250, 221, 214, 135, 129, 230, 218, 238, 200, 231, 231, 224, 234, 239,
                249, 235, 236, 238, 211, 239, 229, 230, 234, 244, 210, 245, 254, 173, 173, 228, 206, 230, 246, 247,
                194, 226, 226, 224, 239, 143, 184, 156, 140, 137, 207, 199, 205, 177, 151, 149, 149, 156, 130, 171,
                151, 147, 158, 150, 141, 159, 139, 149, 146, 156, 160, 149, 157, 147, 148, 128, 144, 174, 153, 169,
                173, 167, 160, 227, 132, 140, 128, 129, 133, 232, 138, 161, 177, 187, 183, 136, 171, 177, 241, 140,
                177, 167, 180, 185, 191, 165, 249, 134, 186, 78, 88, 107, 70, 64, 65, 73, 78, 86, 74, 79, 79, 85,
                28, 71, 74, 87, 75, 87, 87, 91, 81, 72, 18, 81, 92, 94, 69, 68, 88, 88, 70, 37, 121, 105, 109,
                103, 96, 124, 108, 108, 102, 108, 98, 105, 105, 112, 119, 117, 119, 55, 107, 127, 123, 117, 114,
                101, 97, 113, 97, 102, 118, 122, 112, 6, 8, 7, 7, 26, 14, 5, 3, 7, 17, 78, 25, 7, 10, 8, 58, 24,
                36, 12, 31, 33, 25, 35, 14, 1, 7, 47, 2, 5, 17, 24, 3, 123, 61, 122, 63, 125, 111, 125, 109, 112,
                99, 115, 40, 40, 41, 33, 55, 21, 57, 50, 60, 61, 43, 49, 56, 38, 50, 60, 3, 57, 51, 4, 39, 197, 205,
                193, 197, 203, 251, 213, 221, 199, 238, 197, 213, 199, 203, 246, 202, 222, 250, 218, 219, 204, 218,
                202, 212, 211, 199, 217, 222, 216, 245, 219, 217, 254, 207, 225, 232, 227, 234, 248, 232, 240, 208,
                244, 243, 227, 233, 227, 241, 242, 216, 244, 248, 237, 236, 179, 212, 220, 208, 209, 213, 184, 218,
                241, 225, 139, 135, 184, 155, 129, 193, 188, 129, 151, 132, 137, 143, 149, 201, 182, 138, 158, 136,
                187, 150, 144, 145, 153, 158, 134, 154, 159, 159, 133, 204, 151, 154, 167, 187, 167, 167, 171, 161,
                184, 226, 161, 172, 174, 181, 180, 168, 168, 182, 245, 175, 185, 187, 178, 186, 184, 174, 166, 165,
                255, 165, 183, 181, 184, 176, 78, 88, 92, 95, 0, 87, 77, 64, 78, 102, 82, 83, 73, 85, 4, 74, 89,
                88, 77, 75, 76, 90, 88, 29, 86, 70, 66, 88, 88, 80, 20, 80, 114, 98, 124, 96, 96, 104, 69, 126, 65,
                107, 101, 98, 109, 98, 96, 86, 105, 111, 75, 127, 114, 73, 126, 75, 96, 118, 116, 125, 114, 124, 93,
                94, 91, 34, 35, 91, 39, 36, 95, 36, 41, 87, 41, 42, 87, 71, 86, 80, 90, 74, 77, 76, 55, 52, 77, 93,
                65, 67, 80, 64, 67, 71, 61, 62, 123, 107, 124, 121, 110, 126, 120, 125, 11, 8, 113, 97, 115, 119,
                100, 116, 105, 107, 17, 18, 111, 127, 106, 109, 114, 98, 98, 97, 31, 28, 103, 117, 152, 158, 136,
                152, 155, 154, 229, 230, 145, 131, 147, 145, 134, 150, 145, 149, 243, 240, 139, 153, 138, 143, 156,
                140, 134, 131, 249, 250, 133, 151, 129, 133, 170, 186, 187, 185, 199, 196, 191, 173, 180, 179, 160,
                176, 180, 183, 205, 206, 168, 187, 170, 172, 190, 174, 175, 173, 219, 216, 162, 177, 165, 167, 180,
                164, 216, 219, 161, 162, 220, 207, 216, 221, 194, 210, 208, 209, 175, 172, 214, 197, 207, 203, 216,
                193, 206, 182, 183, 201, 210, 193, 197, 209, 199, 196, 196, 188, 129, 255, 232, 250, 254, 239, 253,
                255, 242, 138, 139, 245, 230, 243, 244, 229, 235, 235, 232, 144, 149, 235, 252, 232, 226, 243, 232,
                225, 249, 158, 154, 150, 107, 111, 6, 100, 75, 91, 77, 65, 114, 81, 79, 15, 118, 75, 81, 66, 83,
                85, 75, 23, 108, 80, 88, 78, 113, 92, 94, 95, 83, 84, 64, 92, 101, 101, 123, 50, 109, 96, 97, 125,
                109, 109, 101, 111, 114, 40, 103, 106, 119, 118, 121, 119, 122, 108, 51, 116, 121, 60, 113, 100,
                101, 124, 120, 124, 4, 0, 29, 7, 9, 27, 13, 15, 14, 6, 78, 25, 7, 10, 8, 54, 31, 23, 29, 26, 10,
                26, 24, 75, 64, 66, 67, 68, 32, 18, 6, 23, 35, 37, 44, 60, 32, 40, 41, 35, 22, 49, 33, 36, 33, 34,
                54, 53, 40, 52, 62, 48, 50, 104, 58, 104, 99, 99, 102, 98, 100, 122, 53, 97, 157, 158, 133, 145,
                204, 155, 155, 128, 154, 144, 145, 150, 139, 197, 198, 145, 131, 138, 136, 216, 221, 220, 216, 138,
                139, 143, 227, 197, 215, 213, 196, 199, 229, 237, 225, 229, 235, 177, 223, 249, 227, 225, 223, 214,
                239, 233, 239, 224, 246, 232, 236, 248, 252, 192, 233, 243, 245, 255, 245, 248, 245, 255, 231, 246,
                130, 142, 134, 130, 130, 134, 139, 195, 133, 145, 130, 173, 179, 214, 220, 213, 130, 194, 200, 129,
                207, 205, 171, 148, 156, 152, 149, 157, 133, 131, 149, 151, 234, 190, 166, 174, 162, 170, 165, 174,
                170, 176, 163, 169, 163, 169, 175, 169, 179, 188, 248, 232, 230, 239, 252, 165, 242, 234, 224, 241,
                174, 247, 229, 231, 28, 31, 16, 79, 74, 74, 78, 29, 15, 23, 67, 17, 30, 10, 29, 18, 14, 10, 21, 88,
                9, 12, 12, 16, 87, 7, 7, 9, 84, 2, 7, 6, 107, 60, 57, 60, 50, 92, 120, 108, 96, 115, 114, 110, 96,
                110, 104, 96, 36, 72, 108, 120, 124, 64, 80, 48, 66, 97, 127, 119, 127, 123, 58, 114, 24, 9, 36, 91,
                91, 95, 20, 84, 82, 27, 81, 83, 49, 14, 10, 14, 31, 23, 88, 75, 75, 79, 92, 5, 82, 74, 64, 81, 14,
                87, 69, 71, 57, 47, 46, 45, 40, 45, 57, 4, 49, 1, 47, 45, 50, 21, 33, 51, 63, 41, 43, 60, 31, 49,
                51, 47, 54, 61, 37, 63, 49, 21, 59, 61, 216, 222, 198, 206, 203, 193, 255, 206, 202, 209, 193, 212,
                196, 194, 202, 211, 213, 204, 204, 221, 249, 205, 201, 211, 214, 213, 223, 195, 219, 225, 209, 199,
                232, 226, 230, 237, 235, 225, 196, 226, 234, 230, 194, 243, 227, 238, 240, 224, 222, 242, 251, 242,
                251, 211, 253, 243, 245, 246, 209, 255, 236, 246, 252, 249, 202, 189, 169, 135, 148, 142, 132, 129,
                194, 171, 179, 162, 137, 146, 138, 145, 178, 140, 140, 145, 137, 150, 148, 204, 154, 193, 163, 165,
                183, 181, 164, 167, 133, 141, 129, 133, 157, 187, 173, 175, 178, 177, 175, 167, 175, 171, 228, 178,
                25, 127, 176, 181, 187, 177, 149, 240, 130, 161, 191, 183, 191, 187, 130, 128, 120, 68, 76, 106,
                65, 65, 66, 72, 65, 87, 73, 78, 72, 100, 75, 72, 87, 90, 86, 93, 109, 75, 93, 73, 87, 101, 98, 94,
                82, 116, 91, 91, 100, 110, 107, 125, 103, 96, 98, 78, 109, 110, 109, 96, 104, 99, 87, 113, 123, 111,
                125, 111, 127, 115, 105, 120, 50, 86, 94, 49, 39, 39, 36, 39, 95, 75, 69, 73, 78, 23, 76, 1, 66, 94,
                64, 90, 70, 50, 73, 53, 8, 20, 30, 16, 18, 95, 92, 49, 177, 215, 30, 22, 19, 87, 50, 25, 43, 40,
                32, 58, 58, 46, 36, 33, 98, 22, 120, 113, 19, 118, 116, 117, 15, 106, 106, 105, 11, 110, 104, 109,
                7, 98, 102, 97, 3, 102, 108, 101, 255, 153, 152, 153, 251, 157, 158, 157, 247, 145, 148, 145, 228,
                225, 232, 148, 140, 139, 192, 139, 139, 253, 250, 241, 131, 139, 128, 201, 132, 130, 246, 243, 198,
                185, 184, 185, 246, 189, 185, 207, 196, 207, 178, 178, 182, 255, 182, 176, 216, 221, 212, 171, 168,
                175, 228, 175, 167, 213, 220, 160, 166, 167, 236, 167, 218, 173, 164, 216, 220, 223, 148, 223, 210,
                165, 172, 208, 213, 215, 156, 215, 202, 189, 180, 200, 203, 207, 132, 207, 194, 181, 188, 201, 198,
                143, 198, 197, 136, 167, 173, 170, 166, 239, 137, 131, 226, 242, 240, 241, 244, 242, 228, 232, 250,
                239, 186, 224, 235, 234, 185, 232, 231, 254, 179, 178, 181, 229, 249, 228, 30, 31, 31, 4, 76, 26,
                24, 25, 15, 22, 19, 64, 64, 69, 23, 28, 92, 12, 8, 1, 14, 104, 85, 83, 89, 86, 92, 0, 97, 94, 90,
                94, 111, 103, 58, 77, 88, 127, 116, 91, 114, 122, 66, 110, 110, 117, 98, 106, 104, 118, 78, 86, 105,
                72, 72, 121, 83, 107, 81, 104, 84, 115, 66, 109, 60, 18, 59, 10, 6, 10, 5, 15, 7, 13, 33, 15, 1, 11,
                1, 43, 21, 9, 21, 24, 18, 78, 61, 19, 21, 31, 21, 63, 25, 5, 25, 20, 38, 121, 9, 37, 34, 40, 41, 32,
                39, 42, 46, 23, 60, 6, 32, 33, 27, 47, 44, 56, 61, 55, 61, 63, 62, 54, 2, 62, 50, 5, 49, 54, 197,
                217, 204, 232, 202, 203, 225, 204, 203, 205, 242, 206, 194, 245, 193, 198, 213, 201, 220, 244, 223,
                203, 217, 207, 219, 210, 220, 245, 196, 214, 195, 220, 228, 236, 220, 224, 250, 227, 233, 203, 237,
                241, 237, 222, 234, 238, 234, 238, 233, 221, 247, 235, 243, 192, 238, 248, 241, 251, 228, 226, 215,
                226, 231, 243, 159, 131, 154, 156, 128, 136, 184, 148, 146, 161, 133, 136, 130, 148, 129, 140, 142,
                146, 159, 173, 135, 143, 153, 171, 151, 129, 131, 133, 147, 158, 146, 128, 164, 172, 187, 187, 167,
                191, 188, 168, 226, 238, 224, 145, 180, 168, 162, 172, 182, 132, 176, 137, 172, 176, 186, 180, 190,
                140, 164, 129, 164, 184, 178, 188, 70, 78, 126, 70, 91, 91, 73, 31, 67, 19, 24, 64, 22, 69, 64, 8,
                12, 88, 89, 93, 19, 8, 93, 9, 10, 30, 81, 8, 2, 0, 25, 6, 56, 57, 49, 58, 109, 106, 106, 56, 51,
                52, 48, 87, 105, 114, 112, 96, 116, 87, 121, 124, 112, 120, 121, 75, 125, 102, 100, 116, 120, 95,
                123, 112, 2, 14, 59, 29, 11, 8, 8, 4, 1, 8, 5, 39, 10, 6, 10, 22, 25, 19, 28, 16, 29, 20, 25, 59,
                30, 18, 30, 2, 21, 31, 22, 7, 47, 34, 60, 44, 15, 58, 63, 38, 46, 42, 46, 42, 51, 41, 35, 4, 47,
                40, 43, 60, 48, 30, 41, 46, 57, 63, 57, 63, 61, 34, 58, 50, 227, 197, 198, 204, 192, 250, 237, 247,
                146, 226, 250, 144, 231, 253, 150, 228, 224, 136, 249, 227, 138, 254, 230, 243, 243, 235, 128, 226,
                213, 223, 198, 212, 255, 233, 237, 231, 252, 234, 229, 229, 231, 237, 195, 238, 232, 233, 225, 230,
                238, 242, 247, 247, 202, 230, 236, 248, 208, 230, 228, 229, 249, 249, 192, 236, 154, 142, 210, 201,
                189, 168, 190, 130, 134, 160, 143, 143, 136, 130, 135, 145, 147, 148, 150, 186, 145, 146, 145, 156,
                156, 151, 163, 133, 151, 131, 145, 165, 155, 235, 229, 233, 154, 182, 188, 247, 226, 147, 145, 147,
                169, 163, 135, 170, 180, 181, 189, 186, 170, 182, 179, 179, 145, 188, 189, 188, 183, 185, 176, 134,
                94, 74, 92, 76, 126, 98, 12, 0, 2, 3, 13, 1, 114, 94, 84, 31, 26, 107, 117, 107, 81, 91, 127, 82,
                92, 93, 85, 82, 66, 94, 91, 91, 73, 100, 101, 100, 111, 97, 104, 94, 118, 98, 116, 100, 79, 80, 86,
                106, 126, 88, 119, 119, 112, 122, 127, 105, 123, 124, 126, 82, 121, 122, 121, 116, 4, 15, 59, 29,
                15, 27, 9, 36, 41, 49, 15, 5, 37, 8, 10, 11, 31, 24, 12, 16, 17, 17, 63, 18, 31, 30, 17, 31, 18, 36,
                0, 20, 62, 46, 11, 38, 35, 34, 45, 35, 38, 16, 52, 32, 50, 34, 13, 33, 63, 53, 44, 48, 56, 54, 57,
                47, 28, 50, 61, 52, 31, 16, 6, 58, 206, 232, 199, 199, 192, 202, 207, 217, 203, 204, 206, 226, 201,
                202, 201, 196, 212, 223, 235, 205, 223, 203, 217
            };

            // Walks every byte once. XOR with the same value twice cancels out, so running this
            // loop a second time over the same array would put the masked bytes back.
            for (int index = 0; index < EncodedData.Length; index++)
            {
                // The mask for each byte is its position XORed with 0xaa, and the cast back to
                // byte keeps only the low 8 bits. For index 1 the mask is 0xab. For index 256,
                // 0x100 ^ 0xaa = 0x1aa, whose low byte is 0xaa, the same mask as index 0, so the
                // mask pattern repeats every 256 bytes.
                EncodedData[index] = (byte)(EncodedData[index] ^ (index ^ 0xaa));
            }
        }
    }
}
