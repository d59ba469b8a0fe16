/*
 * Holds 128 strings as one shared byte table and hands each out through a numbered accessor that
 * decodes it from UTF-8 only on its first request. The static constructor runs first: it sizes the
 * cache at 128 slots and rewrites every byte of the table in place by XOR with the byte's index
 * and 170. Each accessor returns its cache slot if it is filled; otherwise it calls DecodeString
 * with its slot number, a byte offset and a byte length. DecodeString decodes that span, stores
 * the text in the slot and returns it. The spans lie end to end, each offset being the previous
 * offset plus the previous length, so one array serves every slot.
 */
namespace Resources
{
   using System.Runtime.InteropServices;
   using System.Text;

   /// <summary>
   /// LayoutKind.Auto lets the runtime order instance fields freely, but every field here is
   /// static, so no stored instance layout depends on this attribute.
   /// </summary>
   [StructLayout(LayoutKind.Auto, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
internal class StringResources
{
   /// <summary>
   /// Starts out holding masked bytes and holds UTF-8 text after the static constructor's loop. It
   /// is internal and writable, so any change to it made elsewhere in the assembly alters only
   /// strings whose slots are still empty.
   /// </summary>
   internal static byte[] EncodedBytes;
   /// <summary>
   /// One slot per accessor, indexed 0 to 127, where null means not yet decoded. Once a slot is
   /// filled, later calls return it without reading EncodedBytes again.
   /// </summary>
   internal static string[] CachedStrings;
   /// <summary>
   /// Called only from the accessors, on a cache miss. index picks the cache slot, and offset and
   /// length pick a span of EncodedBytes counted in bytes, not characters.
   /// </summary>
   private static string DecodeString(int index, int offset, int length)
   {
      // Because length counts bytes, a span holding multi-byte characters yields fewer characters
      // than its length. Encoding.UTF8 replaces invalid sequences with U+FFFD rather than
      // throwing, but a span reaching past the array's end throws ArgumentOutOfRangeException.
      string value = System.Text.Encoding.UTF8.GetString(EncodedBytes, offset, length);
      // Storing before returning is what lets the accessor's ?? test skip this method on later
      // calls. Two threads that miss at once may each decode the same span and store it, and the
      // later store replaces the earlier one.
      CachedStrings[index] = value;
      return value;
   }
   /// <summary>
   /// Each accessor passes the same number as index that it reads from CachedStrings. If they
   /// differed, it would either decode on every call or return another slot's text.
   /// </summary>
   public static string ResourceString0()
   {
      // Slot 0 opens the table at offset 0 with 8 bytes, so the next span begins at 0 + 8 = 8.
      return CachedStrings[0]??DecodeString(0, 0, 8);
   }
   public static string ResourceString1()
   {
      // Offset 8 follows slot 0, and with 51 bytes this span ends at 59, where slot 2 begins.
      return CachedStrings[1]??DecodeString(1, 8, 51);
   }
   public static string ResourceString2()
   {
      // 59 + 5 = 64 is where slot 3 starts. Every offset must equal the sum of all earlier
      // lengths, or spans would overlap or leave unread bytes between them.
      return CachedStrings[2]??DecodeString(2, 59, 5);
   }
   public static string ResourceString3()
   {
      // 64 + 13 = 77, the start of slot 4.
      return CachedStrings[3]??DecodeString(3, 64, 13);
   }
   public static string ResourceString4()
   {
      // This span ends at 77 + 8 = 85, the offset slot 5 uses.
      return CachedStrings[4]??DecodeString(4, 77, 8);
   }
   public static string ResourceString5()
   {
      // 85 + 21 = 106 gives slot 6 its start.
      return CachedStrings[5]??DecodeString(5, 85, 21);
   }
   public static string ResourceString6()
   {
      return CachedStrings[6]??DecodeString(6, 106, 8);
   }
   public static string ResourceString7()
   {
      // Slots 6 and 7 are both 8 bytes long, so they start 8 apart, at 106 and 114, and slot 8
      // starts at 122.
      return CachedStrings[7]??DecodeString(7, 114, 8);
   }
   public static string ResourceString8()
   {
      // 122 + 37 = 159, the offset of slot 9.
      return CachedStrings[8]??DecodeString(8, 122, 37);
   }
   public static string ResourceString9()
   {
      // 159 + 21 = 180 is where slot 10 begins.
      return CachedStrings[9]??DecodeString(9, 159, 21);
   }
   public static string ResourceString10()
   {
      return CachedStrings[10]??DecodeString(10, 180, 13);
   }
   public static string ResourceString11()
   {
      // After slot 10's 13 bytes (180 + 13 = 193), this span runs 14 bytes to 207.
      return CachedStrings[11]??DecodeString(11, 193, 14);
   }
   public static string ResourceString12()
   {
      return CachedStrings[12]??DecodeString(12, 207, 10);
   }
   public static string ResourceString13()
   {
      // 207 + 10 = 217 places this slot, and its 8 bytes end at 225.
      return CachedStrings[13]??DecodeString(13, 217, 8);
   }
   public static string ResourceString14()
   {
      // 225 + 23 = 248, the start of slot 15.
      return CachedStrings[14]??DecodeString(14, 225, 23);
   }
   public static string ResourceString15()
   {
      return CachedStrings[15]??DecodeString(15, 248, 25);
   }
   public static string ResourceString16()
   {
      // 248 + 25 = 273 for this slot, and 273 + 28 = 301 for slot 17.
      return CachedStrings[16]??DecodeString(16, 273, 28);
   }
   public static string ResourceString17()
   {
      return CachedStrings[17]??DecodeString(17, 301, 32);
   }
   public static string ResourceString18()
   {
      // 301 + 32 = 333 places slot 18, whose 22 bytes end at 355.
      return CachedStrings[18]??DecodeString(18, 333, 22);
   }
   public static string ResourceString19()
   {
      return CachedStrings[19]??DecodeString(19, 355, 9);
   }
   public static string ResourceString20()
   {
      // Slot 19's 9 bytes (355 + 9 = 364) put this slot at 364, and it ends at 379.
      return CachedStrings[20]??DecodeString(20, 364, 15);
   }
   public static string ResourceString21()
   {
      return CachedStrings[21]??DecodeString(21, 379, 21);
   }
   public static string ResourceString22()
   {
      // 379 + 21 = 400 is this slot's start, and its 36 bytes reach 436.
      return CachedStrings[22]??DecodeString(22, 400, 36);
   }
   public static string ResourceString23()
   {
      return CachedStrings[23]??DecodeString(23, 436, 18);
   }
   public static string ResourceString24()
   {
      // Slots 23 and 24 are both 18 bytes long, at 436 and 454, so slot 25 begins at 472.
      return CachedStrings[24]??DecodeString(24, 454, 18);
   }
   public static string ResourceString25()
   {
      return CachedStrings[25]??DecodeString(25, 472, 21);
   }
   public static string ResourceString26()
   {
      // 472 + 21 = 493 for this slot, and 493 + 8 = 501 for slot 27.
      return CachedStrings[26]??DecodeString(26, 493, 8);
   }
   public static string ResourceString27()
   {
      return CachedStrings[27]??DecodeString(27, 501, 17);
   }
   public static string ResourceString28()
   {
      // 501 + 17 = 518 places this 8-byte span, which ends at 526.
      return CachedStrings[28]??DecodeString(28, 518, 8);
   }
   public static string ResourceString29()
   {
      // Slots 29 to 33 are each 17 bytes long, so their offsets step by 17: 526, 543, 560, 577 and
      // 594.
      return CachedStrings[29]??DecodeString(29, 526, 17);
   }
   public static string ResourceString30()
   {
      return CachedStrings[30]??DecodeString(30, 543, 17);
   }
   public static string ResourceString31()
   {
      return CachedStrings[31]??DecodeString(31, 560, 17);
   }
   public static string ResourceString32()
   {
      return CachedStrings[32]??DecodeString(32, 577, 17);
   }
   public static string ResourceString33()
   {
      return CachedStrings[33]??DecodeString(33, 594, 17);
   }
   public static string ResourceString34()
   {
      // 594 + 17 = 611 is where slot 34 starts, and slots 34 and 35 are both 19 bytes long, giving
      // 611 and 630.
      return CachedStrings[34]??DecodeString(34, 611, 19);
   }
   public static string ResourceString35()
   {
      return CachedStrings[35]??DecodeString(35, 630, 19);
   }
   public static string ResourceString36()
   {
      // 630 + 19 = 649 for this slot, whose 21 bytes end at 670.
      return CachedStrings[36]??DecodeString(36, 649, 21);
   }
   public static string ResourceString37()
   {
      // Slots 37 and 38 are both 23 bytes long, at 670 and 693, so slot 39 starts at 716.
      return CachedStrings[37]??DecodeString(37, 670, 23);
   }
   public static string ResourceString38()
   {
      return CachedStrings[38]??DecodeString(38, 693, 23);
   }
   public static string ResourceString39()
   {
      // Slots 39 and 40 are both 21 bytes long, at 716 and 737, which puts slot 41 at 758.
      return CachedStrings[39]??DecodeString(39, 716, 21);
   }
   public static string ResourceString40()
   {
      return CachedStrings[40]??DecodeString(40, 737, 21);
   }
   public static string ResourceString41()
   {
      // Slots 41 to 56 are each 10 bytes long, so their offsets step by 10 from 758 up to 908.
      return CachedStrings[41]??DecodeString(41, 758, 10);
   }
   public static string ResourceString42()
   {
      return CachedStrings[42]??DecodeString(42, 768, 10);
   }
   public static string ResourceString43()
   {
      return CachedStrings[43]??DecodeString(43, 778, 10);
   }
   public static string ResourceString44()
   {
      return CachedStrings[44]??DecodeString(44, 788, 10);
   }
   public static string ResourceString45()
   {
      return CachedStrings[45]??DecodeString(45, 798, 10);
   }
   public static string ResourceString46()
   {
      return CachedStrings[46]??DecodeString(46, 808, 10);
   }
   public static string ResourceString47()
   {
      return CachedStrings[47]??DecodeString(47, 818, 10);
   }
   public static string ResourceString48()
   {
      return CachedStrings[48]??DecodeString(48, 828, 10);
   }
   public static string ResourceString49()
   {
      return CachedStrings[49]??DecodeString(49, 838, 10);
   }
   public static string ResourceString50()
   {
      return CachedStrings[50]??DecodeString(50, 848, 10);
   }
   public static string ResourceString51()
   {
      return CachedStrings[51]??DecodeString(51, 858, 10);
   }
   public static string ResourceString52()
   {
      return CachedStrings[52]??DecodeString(52, 868, 10);
   }
   public static string ResourceString53()
   {
      return CachedStrings[53]??DecodeString(53, 878, 10);
   }
   public static string ResourceString54()
   {
      return CachedStrings[54]??DecodeString(54, 888, 10);
   }
   public static string ResourceString55()
   {
      return CachedStrings[55]??DecodeString(55, 898, 10);
   }
   public static string ResourceString56()
   {
      return CachedStrings[56]??DecodeString(56, 908, 10);
   }
   public static string ResourceString57()
   {
      // Slot 57 breaks that run with 12 bytes, so slot 58 starts at 918 + 12 = 930 and the 10-byte
      // steps resume from there.
      return CachedStrings[57]??DecodeString(57, 918, 12);
   }
   public static string ResourceString58()
   {
      return CachedStrings[58]??DecodeString(58, 930, 10);
   }
   public static string ResourceString59()
   {
      return CachedStrings[59]??DecodeString(59, 940, 10);
   }
   public static string ResourceString60()
   {
      return CachedStrings[60]??DecodeString(60, 950, 10);
   }
   public static string ResourceString61()
   {
      return CachedStrings[61]??DecodeString(61, 960, 10);
   }
   public static string ResourceString62()
   {
      return CachedStrings[62]??DecodeString(62, 970, 10);
   }
   public static string ResourceString63()
   {
      return CachedStrings[63]??DecodeString(63, 980, 10);
   }
   public static string ResourceString64()
   {
      // Slot 64 at 990 with 10 bytes ends at 1000, the offset both of the next two slots use.
      return CachedStrings[64]??DecodeString(64, 990, 10);
   }
   public static string ResourceString65()
   {
      // A length of 0 makes DecodeString return an empty string. That string is not null, so it is
      // cached on the first call and returned by the ?? test afterwards.
      return CachedStrings[65]??DecodeString(65, 1000, 0);
   }
   public static string ResourceString66()
   {
      // This offset is the same as slot 65's, because that span takes no bytes and moves the next
      // start by nothing.
      return CachedStrings[66]??DecodeString(66, 1000, 13);
   }
   public static string ResourceString67()
   {
      // 1000 + 13 = 1013 places this slot, and 1013 + 17 = 1030 places slot 68.
      return CachedStrings[67]??DecodeString(67, 1013, 17);
   }
   public static string ResourceString68()
   {
      // 1030 + 30 = 1060, the start of slot 69.
      return CachedStrings[68]??DecodeString(68, 1030, 30);
   }
   public static string ResourceString69()
   {
      return CachedStrings[69]??DecodeString(69, 1060, 17);
   }
   public static string ResourceString70()
   {
      // Slots 69 and 70 are both 17 bytes long, at 1060 and 1077, so slot 71 begins at 1094.
      return CachedStrings[70]??DecodeString(70, 1077, 17);
   }
   public static string ResourceString71()
   {
      // This is one of the longer spans at 46 bytes, running from 1094 to 1140.
      return CachedStrings[71]??DecodeString(71, 1094, 46);
   }
   public static string ResourceString72()
   {
      return CachedStrings[72]??DecodeString(72, 1140, 30);
   }
   public static string ResourceString73()
   {
      // 1140 + 30 = 1170 places this slot, and its 22 bytes end at 1192.
      return CachedStrings[73]??DecodeString(73, 1170, 22);
   }
   public static string ResourceString74()
   {
      return CachedStrings[74]??DecodeString(74, 1192, 23);
   }
   public static string ResourceString75()
   {
      // 1192 + 23 = 1215 for this slot, and 1215 + 19 = 1234 for slot 76.
      return CachedStrings[75]??DecodeString(75, 1215, 19);
   }
   public static string ResourceString76()
   {
      return CachedStrings[76]??DecodeString(76, 1234, 17);
   }
   public static string ResourceString77()
   {
      // 1234 + 17 = 1251 places this 32-byte span, which ends at 1283.
      return CachedStrings[77]??DecodeString(77, 1251, 32);
   }
   public static string ResourceString78()
   {
      return CachedStrings[78]??DecodeString(78, 1283, 34);
   }
   public static string ResourceString79()
   {
      // 1283 + 34 = 1317 is this slot's start, and 1317 + 37 = 1354 is slot 80's.
      return CachedStrings[79]??DecodeString(79, 1317, 37);
   }
   public static string ResourceString80()
   {
      return CachedStrings[80]??DecodeString(80, 1354, 41);
   }
   public static string ResourceString81()
   {
      // 1354 + 41 = 1395 places this 31-byte span, which ends at 1426.
      return CachedStrings[81]??DecodeString(81, 1395, 31);
   }
   public static string ResourceString82()
   {
      return CachedStrings[82]??DecodeString(82, 1426, 18);
   }
   public static string ResourceString83()
   {
      // 1426 + 18 = 1444 for this slot, and 1444 + 24 = 1468 for slot 84.
      return CachedStrings[83]??DecodeString(83, 1444, 24);
   }
   public static string ResourceString84()
   {
      return CachedStrings[84]??DecodeString(84, 1468, 30);
   }
   public static string ResourceString85()
   {
      // 1468 + 30 = 1498 places this 45-byte span, which reaches 1543.
      return CachedStrings[85]??DecodeString(85, 1498, 45);
   }
   public static string ResourceString86()
   {
      return CachedStrings[86]??DecodeString(86, 1543, 25);
   }
   public static string ResourceString87()
   {
      // 1543 + 25 = 1568 for this slot, and 1568 + 27 = 1595 for slot 88.
      return CachedStrings[87]??DecodeString(87, 1568, 27);
   }
   public static string ResourceString88()
   {
      return CachedStrings[88]??DecodeString(88, 1595, 30);
   }
   public static string ResourceString89()
   {
      // 1595 + 30 = 1625 places this slot, whose 17 bytes end at 1642.
      return CachedStrings[89]??DecodeString(89, 1625, 17);
   }
   public static string ResourceString90()
   {
      return CachedStrings[90]??DecodeString(90, 1642, 26);
   }
   public static string ResourceString91()
   {
      // 1642 + 26 = 1668 for this slot, and 1668 + 16 = 1684 for slot 92.
      return CachedStrings[91]??DecodeString(91, 1668, 16);
   }
   public static string ResourceString92()
   {
      // From here most spans are 7 bytes long, with 9-byte spans at slots 97, 98, 100, 101 and
      // 120. For example, 1684 + 7 = 1691 for slot 93.
      return CachedStrings[92]??DecodeString(92, 1684, 7);
   }
   public static string ResourceString93()
   {
      return CachedStrings[93]??DecodeString(93, 1691, 7);
   }
   public static string ResourceString94()
   {
      return CachedStrings[94]??DecodeString(94, 1698, 7);
   }
   public static string ResourceString95()
   {
      return CachedStrings[95]??DecodeString(95, 1705, 7);
   }
   public static string ResourceString96()
   {
      return CachedStrings[96]??DecodeString(96, 1712, 7);
   }
   public static string ResourceString97()
   {
      // Slot 97 at 1719 takes 9 bytes, so slot 98 starts at 1728, not 1726.
      return CachedStrings[97]??DecodeString(97, 1719, 9);
   }
   public static string ResourceString98()
   {
      return CachedStrings[98]??DecodeString(98, 1728, 9);
   }
   public static string ResourceString99()
   {
      return CachedStrings[99]??DecodeString(99, 1737, 7);
   }
   public static string ResourceString100()
   {
      // Slot 99's 7 bytes (1737 + 7) put this 9-byte slot at 1744, and slot 101 follows at 1753.
      return CachedStrings[100]??DecodeString(100, 1744, 9);
   }
   public static string ResourceString101()
   {
      return CachedStrings[101]??DecodeString(101, 1753, 9);
   }
   public static string ResourceString102()
   {
      return CachedStrings[102]??DecodeString(102, 1762, 7);
   }
   public static string ResourceString103()
   {
      return CachedStrings[103]??DecodeString(103, 1769, 7);
   }
   public static string ResourceString104()
   {
      return CachedStrings[104]??DecodeString(104, 1776, 7);
   }
   public static string ResourceString105()
   {
      return CachedStrings[105]??DecodeString(105, 1783, 7);
   }
   public static string ResourceString106()
   {
      return CachedStrings[106]??DecodeString(106, 1790, 7);
   }
   public static string ResourceString107()
   {
      return CachedStrings[107]??DecodeString(107, 1797, 7);
   }
   public static string ResourceString108()
   {
      return CachedStrings[108]??DecodeString(108, 1804, 7);
   }
   public static string ResourceString109()
   {
      return CachedStrings[109]??DecodeString(109, 1811, 7);
   }
   public static string ResourceString110()
   {
      return CachedStrings[110]??DecodeString(110, 1818, 7);
   }
   public static string ResourceString111()
   {
      return CachedStrings[111]??DecodeString(111, 1825, 7);
   }
   public static string ResourceString112()
   {
      return CachedStrings[112]??DecodeString(112, 1832, 7);
   }
   public static string ResourceString113()
   {
      return CachedStrings[113]??DecodeString(113, 1839, 7);
   }
   public static string ResourceString114()
   {
      return CachedStrings[114]??DecodeString(114, 1846, 7);
   }
   public static string ResourceString115()
   {
      return CachedStrings[115]??DecodeString(115, 1853, 7);
   }
   public static string ResourceString116()
   {
      return CachedStrings[116]??DecodeString(116, 1860, 7);
   }
   public static string ResourceString117()
   {
      return CachedStrings[117]??DecodeString(117, 1867, 7);
   }
   public static string ResourceString118()
   {
      return CachedStrings[118]??DecodeString(118, 1874, 7);
   }
   public static string ResourceString119()
   {
      return CachedStrings[119]??DecodeString(119, 1881, 7);
   }
   public static string ResourceString120()
   {
      // Slot 120 takes 9 bytes, from 1888 to 1897, before the 7-byte steps resume.
      return CachedStrings[120]??DecodeString(120, 1888, 9);
   }
   public static string ResourceString121()
   {
      return CachedStrings[121]??DecodeString(121, 1897, 7);
   }
   public static string ResourceString122()
   {
      return CachedStrings[122]??DecodeString(122, 1904, 7);
   }
   public static string ResourceString123()
   {
      return CachedStrings[123]??DecodeString(123, 1911, 7);
   }
   public static string ResourceString124()
   {
      return CachedStrings[124]??DecodeString(124, 1918, 7);
   }
   public static string ResourceString125()
   {
      return CachedStrings[125]??DecodeString(125, 1925, 7);
   }
   public static string ResourceString126()
   {
      return CachedStrings[126]??DecodeString(126, 1932, 7);
   }
   public static string ResourceString127()
   {
      // Slot 127 is the last of the 128 cache slots, and its span ends at 1939 + 7 = 1946, the
      // highest byte end any accessor reads.
      return CachedStrings[127]??DecodeString(127, 1939, 7);
   }
   /// <summary>
   /// The runtime runs this once, before the first access to any static member, so every accessor
   /// sees the sized cache and the rewritten table before it decodes anything.
   /// </summary>
   static StringResources()
   {
      // 128 matches the accessors ResourceString0 through ResourceString127. An accessor with
      // index 128 or more would throw IndexOutOfRangeException unless this array grows too.
      CachedStrings = new string[128];
      // These bytes are laid out as the spans named in the accessors and stay masked until the
      // loop below rewrites them.
      EncodedBytes = new byte[]{204, 194, 196, 204, 254, 206, 216, 197, 235, 237, 227, 224, 226, 137, 233, 192, 206, 218, 212, 233, 204, 208, 146, 255, 215, 210, 221, 194, 152, 231, 198, 218, 236, 226, 228, 236, 253, 161, 200, 226, 239, 226, 233, 239, 168, 203, 237, 231, 232, 250, 234, 224, 216, 240, 240, 249, 247, 225, 227, 211, 243, 246, 249, 230, 168, 142, 137, 132, 157, 191, 158, 130, 132, 138, 140, 132, 149, 174, 201, 181, 136, 148, 158, 144, 146, 171, 209, 173, 128, 156, 150, 152, 154, 215, 135, 150, 162, 170, 186, 175, 165, 174, 162, 185, 171, 164, 149, 236, 150, 181, 171, 163, 179, 183, 130, 244, 142, 173, 179, 187, 187, 191, 152, 190, 190, 187, 164, 167, 69, 77, 65, 69, 14, 94, 89, 76, 70, 81, 65, 85, 79, 84, 71, 77, 26, 127, 113, 119, 30, 122, 114, 29, 3, 3, 2, 0, 6, 26, 6, 121, 39, 91, 122, 102, 104, 102, 96, 45, 113, 96, 104, 96, 116, 97, 111, 100, 116, 111, 113, 126, 77, 107, 125, 127, 50, 69, 121, 116, 100, 124, 117, 123, 30, 56, 28, 8, 12, 79, 63, 8, 1, 11, 19, 10, 7, 9, 16, 35, 22, 26, 27, 17, 13, 11, 29, 21, 30, 63, 93, 33, 4, 24, 18, 28, 38, 28, 33, 39, 37, 42, 32, 61, 48, 44, 38, 40, 42, 103, 54, 48, 52, 63, 51, 56, 48, 43, 53, 58, 5, 58, 62, 58, 51, 59, 36, 39, 197, 205, 193, 197, 142, 220, 207, 197, 195, 209, 198, 202, 199, 201, 208, 204, 221, 236, 209, 215, 213, 218, 208, 206, 198, 210, 210, 145, 195, 217, 211, 217, 239, 226, 235, 225, 253, 236, 228, 232, 236, 232, 236, 232, 225, 207, 235, 237, 246, 235, 234, 246, 248, 246, 240, 189, 227, 230, 241, 245, 228, 246, 224, 252, 153, 136, 128, 201, 129, 135, 130, 136, 194, 173, 143, 147, 139, 175, 139, 141, 150, 139, 138, 150, 152, 150, 144, 221, 131, 134, 145, 149, 132, 150, 128, 156, 185, 168, 160, 154, 186, 174, 174, 237, 144, 182, 174, 165, 142, 168, 172, 169, 170, 169, 183, 191, 183, 179, 252, 175, 167, 189, 180, 153, 185, 191, 184, 165, 88, 68, 78, 64, 66, 15, 94, 72, 65, 75, 84, 68, 69, 76, 77, 66, 114, 84, 80, 85, 78, 77, 83, 91, 91, 95, 16, 67, 83, 84, 92, 65, 111, 104, 99, 96, 105, 47, 72, 68, 76, 35, 69, 79, 38, 54, 52, 55, 43, 43, 53, 43, 74, 50, 76, 111, 125, 117, 121, 125, 54, 120, 124, 123, 15, 75, 38, 6, 28, 2, 57, 64, 50, 17, 15, 7, 15, 11, 68, 10, 18, 21, 29, 89, 48, 16, 14, 16, 58, 28, 24, 29, 6, 5, 27, 19, 35, 39, 104, 44, 34, 35, 37, 61, 54, 42, 51, 34, 46, 19, 105, 21, 40, 52, 62, 48, 50, 29, 57, 51, 39, 39, 42, 52, 36, 51, 49, 51, 195, 197, 193, 204, 220, 219, 239, 128, 242, 209, 207, 199, 207, 203, 238, 196, 212, 200, 221, 215, 158, 254, 206, 201, 149, 130, 133, 145, 252, 135, 133, 255, 235, 229, 251, 236, 224, 175, 205, 255, 246, 164, 177, 180, 166, 205, 180, 183, 208, 250, 246, 234, 251, 241, 188, 220, 224, 231, 183, 160, 163, 183, 222, 165, 217, 161, 137, 135, 157, 138, 130, 205, 163, 145, 148, 198, 215, 210, 196, 175, 202, 207, 178, 152, 144, 140, 153, 147, 210, 178, 130, 133, 209, 198, 193, 213, 128, 251, 253, 131, 175, 161, 191, 168, 172, 227, 129, 179, 178, 224, 245, 240, 250, 145, 232, 236, 240, 238, 150, 188, 188, 160, 181, 191, 246, 150, 166, 161, 13, 26, 29, 9, 100, 31, 25, 3, 16, 105, 65, 79, 85, 66, 74, 5, 127, 88, 87, 87, 81, 82, 69, 29, 7, 3, 16, 123, 5, 7, 126, 84, 100, 120, 109, 103, 46, 74, 111, 98, 108, 108, 109, 120, 38, 50, 52, 37, 80, 40, 40, 55, 47, 85, 125, 115, 97, 118, 126, 49, 83, 116, 123, 123, 5, 6, 17, 73, 91, 95, 76, 39, 81, 83, 78, 85, 44, 6, 10, 22, 31, 21, 88, 60, 29, 16, 18, 18, 31, 10, 80, 71, 70, 87, 62, 70, 120, 1, 41, 39, 61, 42, 34, 109, 7, 32, 47, 47, 41, 42, 61, 101, 108, 107, 120, 19, 102, 110, 22, 60, 60, 32, 53, 63, 118, 29, 100, 99, 224, 202, 198, 218, 203, 193, 140, 231, 146, 148, 234, 192, 200, 212, 193, 203, 154, 241, 136, 129, 244, 222, 210, 206, 215, 221, 144, 251, 134, 142, 254, 212, 228, 248, 237, 231, 174, 197, 189, 189, 200, 226, 238, 242, 227, 233, 164, 207, 171, 170, 210, 248, 240, 236, 249, 243, 178, 217, 161, 163, 220, 246, 250, 230, 143, 133, 200, 163, 223, 220, 166, 140, 140, 144, 133, 143, 198, 173, 213, 209, 176, 154, 150, 138, 155, 145, 220, 183, 195, 198, 186, 144, 152, 132, 145, 155, 234, 129, 249, 255, 132, 174, 162, 190, 167, 173, 224, 139, 247, 240, 142, 164, 180, 168, 189, 183, 254, 149, 237, 229, 152, 178, 190, 162, 179, 185, 244, 159, 27, 18, 98, 72, 64, 92, 73, 67, 2, 105, 18, 17, 108, 70, 74, 86, 95, 85, 24, 115, 12, 14, 118, 92, 92, 64, 85, 95, 22, 125, 6, 4, 36, 58, 66, 104, 96, 124, 105, 99, 34, 73, 50, 51, 76, 102, 106, 118, 127, 117, 56, 83, 44, 44, 86, 124, 124, 96, 117, 127, 54, 93, 38, 33, 32, 10, 6, 26, 11, 1, 76, 39, 80, 86, 42, 0, 8, 20, 1, 11, 90, 49, 74, 79, 52, 30, 18, 14, 23, 29, 80, 59, 68, 64, 62, 20, 36, 56, 45, 39, 110, 5, 126, 117, 126, 16, 52, 32, 36, 55, 54, 42, 60, 50, 52, 60, 96, 12, 40, 60, 48, 12, 25, 124, 6, 37, 59, 51, 195, 199, 134, 206, 220, 205, 255, 217, 195, 193, 255, 245, 139, 247, 214, 202, 220, 210, 212, 230, 205, 220, 212, 220, 192, 213, 219, 208, 216, 195, 221, 210, 164, 236, 250, 235, 221, 251, 237, 239, 221, 214, 173, 209, 244, 232, 226, 236, 246, 181, 255, 235, 252, 204, 232, 252, 240, 204, 202, 188, 198, 229, 251, 243, 131, 135, 198, 142, 156, 141, 191, 153, 131, 129, 191, 169, 137, 143, 136, 149, 136, 148, 158, 144, 146, 223, 141, 136, 147, 151, 130, 144, 130, 158, 135, 150, 162, 235, 140, 128, 128, 239, 137, 131, 226, 242, 240, 243, 247, 247, 233, 247, 244, 188, 170, 187, 141, 171, 189, 191, 141, 159, 253, 129, 164, 184, 178, 188, 70, 116, 91, 74, 70, 78, 94, 75, 73, 66, 78, 85, 79, 64, 10, 66, 72, 89, 107, 77, 95, 93, 99, 110, 70, 82, 82, 17, 96, 94, 81, 71, 97, 106, 102, 125, 32, 104, 126, 111, 81, 119, 97, 99, 89, 84, 112, 100, 120, 59, 75, 124, 125, 119, 111, 118, 115, 125, 100, 63, 113, 101, 118, 70, 30, 10, 10, 54, 40, 3, 13, 14, 10, 16, 20, 0, 14, 11, 74, 2, 8, 25, 43, 13, 31, 29, 35, 49, 95, 35, 2, 30, 16, 30, 24, 91, 45, 57, 42, 26, 58, 46, 46, 18, 21, 42, 46, 42, 35, 43, 52, 55, 53, 61, 49, 53, 1, 45, 41, 51, 54, 56, 49, 63, 34, 62, 51, 123, 205, 217, 202, 250, 218, 206, 206, 242, 245, 202, 206, 202, 195, 203, 212, 215, 213, 221, 209, 213, 225, 204, 223, 213, 211, 193, 214, 218, 215, 217, 192, 220, 237, 165, 239, 251, 236, 220, 248, 236, 224, 220, 215, 232, 232, 236, 225, 233, 233, 239, 249, 251, 193, 234, 242, 250, 254, 246, 249, 242, 254, 228, 247, 253, 143, 133, 131, 133, 135, 136, 194, 138, 144, 129, 179, 149, 135, 133, 187, 173, 149, 147, 148, 137, 140, 144, 154, 148, 158, 211, 129, 132, 151, 147, 134, 148, 190, 162, 187, 170, 166, 144, 163, 165, 172, 166, 159, 143, 169, 181, 169, 235, 189, 169, 186, 138, 170, 190, 190, 130, 154, 188, 184, 189, 166, 165, 187, 179, 67, 71, 8, 88, 91, 78, 72, 95, 67, 87, 73, 82, 69, 79, 10, 66, 72, 89, 107, 77, 95, 93, 99, 110, 70, 82, 82, 17, 100, 66, 90, 81, 36, 108, 122, 107, 93, 123, 109, 111, 93, 75, 111, 105, 106, 119, 118, 106, 124, 114, 116, 57, 108, 106, 114, 121, 60, 116, 98, 115, 69, 99, 117, 119, 53, 35, 7, 1, 2, 31, 30, 2, 4, 10, 12, 65, 20, 2, 7, 13, 14, 30, 27, 18, 23, 24, 82, 26, 0, 17, 35, 5, 23, 21, 43, 61, 37, 35, 36, 57, 60, 32, 42, 36, 46, 99, 50, 36, 37, 47, 48, 32, 57, 48, 49, 62, 126, 27, 21, 19, 114, 22, 30, 113, 103, 103, 102, 100, 154, 134, 154, 135, 201, 221, 206, 254, 214, 194, 194, 254, 242, 138, 247, 209, 219, 217, 231, 214, 214, 209, 217, 226, 252, 220, 194, 220, 152, 208, 198, 215, 217, 255, 233, 235, 209, 218, 161, 221, 240, 236, 230, 232, 234, 216, 235, 237, 244, 254, 199, 215, 241, 237, 241, 179, 245, 225, 242, 194, 226, 246, 246, 202, 162, 132, 128, 133, 158, 157, 131, 139, 139, 143, 192, 132, 138, 139, 141, 149, 142, 146, 139, 154, 150, 209, 155, 143, 144, 160, 132, 144, 148, 168, 160, 216, 154, 185, 167, 175, 167, 163, 226, 170, 176, 161, 147, 181, 167, 165, 155, 135, 191, 181, 173, 173, 164, 186, 174, 185, 183, 181, 185, 191, 191, 178, 166, 161, 4, 76, 90, 75, 18, 105, 73, 67, 81, 87, 69, 83, 85, 94, 87, 81, 95, 86, 93, 7, 116, 15, 13, 19, 85, 65, 82, 123, 6, 5, 26, 82, 120, 105, 66, 57, 61, 33, 107, 127, 96, 73, 48, 53, 40, 96, 118, 103, 80, 43, 45, 55, 121, 109, 126, 87, 34, 38, 62, 32, 56, 112, 102, 119, 32, 91, 93, 71, 92, 65, 11, 31, 0, 41, 83, 81, 72, 0, 22, 7, 48, 72, 72, 87, 79, 81, 27, 15, 16, 57, 67, 65, 88, 67, 90, 18, 56, 41, 2, 122, 124, 97, 43, 63, 32, 9, 120, 112, 104, 32, 54, 39, 16, 107, 110, 119, 57, 45, 62, 23, 98, 100, 126, 54, 36, 53, 30, 101, 146, 133, 207, 219, 204, 229, 156, 148, 140, 196, 210, 195, 236, 150, 148, 139, 221, 201, 218, 243, 143, 142, 146, 218, 192, 209, 250, 128, 132, 153, 211, 199, 232, 193, 185, 186, 160, 232, 254, 239, 200, 178, 180, 175, 225, 245, 230, 207, 171, 174, 182, 254, 236, 253, 214, 172, 164, 189, 247, 227, 244, 221, 165, 162, 196, 140, 154, 139, 164, 222, 212, 195, 133, 145, 130, 171, 215, 222, 202, 130, 136, 153, 178, 203, 206, 209, 155, 143, 144, 185, 194, 192, 216, 144, 134, 151, 128, 249, 249, 231, 255, 225, 171, 191, 160, 137, 242, 243, 232, 160, 182, 167, 144, 233, 235, 247, 185, 173, 190, 151, 224, 231, 254, 182, 164, 181, 158, 231, 31, 5, 79, 91, 76, 101, 30, 27, 12, 68, 82, 67, 108, 21, 19, 11, 93, 73, 90, 115, 12, 7, 18, 90, 64, 81};
      // The loop rewrites the table in place, so it must run exactly once; a second pass would
      // apply the same XOR again and bring back the masked bytes.
      for (int index = 0; index < EncodedBytes.Length; index++) {
         // For an index of 256 or more, index ^ 170 no longer fits in a byte, but the cast keeps
         // only the low eight bits. So index i and index i + 256 get the same mask: both 0 and 256
         // use 170.
         EncodedBytes[index] = (byte)(EncodedBytes[index] ^ index ^ 170);
      }
   }
}
}
