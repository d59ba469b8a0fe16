/*
 * Stores 35 short UTF-8 strings as one masked byte array and returns each through its own
 * accessor, decoding it only on first request. The static constructor fills EncodedBytes with the
 * stored values, then XORs every byte with its own index and 170, which leaves plain UTF-8 bytes.
 * The runtime runs that constructor once, before any accessor or field is first used. Each TextNN
 * accessor passes a fixed index, offset and length to Decode when its cache slot is empty, and
 * Decode keeps the result in CachedStrings for later calls. The slices sit end to end and finish
 * at byte 669. The second namespace declares IProfileImporter, a two-method contract for finding
 * and saving imported profile view models.
 */
namespace ProfileImport.StringTable
{
    using System.Runtime.InteropServices;
    using System.Text;

    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable2
    {
        /// <summary>
        /// Holds the masked values first and is overwritten in place by the static constructor.
        /// After type initialization it holds 669 plain UTF-8 bytes, and every accessor's offset
        /// and length index into this decoded form, not the masked one.
        /// </summary>
        internal static byte[] EncodedBytes;
        /// <summary>
        /// Has one slot per accessor, indexes 0 through 34, and a null slot means that entry has
        /// not been decoded yet. The accessors test only for null, so a stored string is never
        /// decoded again. This includes the zero-length result in slot 23.
        /// </summary>
        internal static string[] CachedStrings;

        /// <summary>
        /// Turns one slice of the decoded buffer into text and caches it under the given slot. Only
        /// the accessors call it, and each passes its own slot with its own slice. A call that
        /// reused another accessor's index would overwrite that accessor's cached string.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            // Length counts bytes, not characters, so a slice that holds multi-byte UTF-8
            // sequences yields a string shorter than its length. A negative value, or an offset
            // plus length past 669, makes GetString throw ArgumentOutOfRangeException. A slice
            // that cuts a multi-byte sequence decodes with replacement characters and does not
            // throw.
            string text = Encoding.UTF8.GetString(EncodedBytes, offset, length);
            // Storing before returning is what makes the cache work. Without it, every call would
            // decode again and return a new string instance. Two threads making the first call at
            // once may both decode and both store, and the two strings have the same content.
            CachedStrings[index] = text;
            // Returns the instance just stored, so the first call and every later call for this
            // slot yield the same object.
            return text;
        }

        /// <summary>
        /// Every accessor follows the same pattern: it returns its cached slot if that slot is
        /// non-null, and otherwise decodes bytes from offset up to offset plus length. Text00 reads
        /// decoded bytes 0 through 15.
        /// </summary>
        public static string Text00() { return CachedStrings[0] ?? Decode(0, 0, 16); }
        /// <summary>
        /// Offset 16 is Text00's offset 0 plus its length 16, and each later accessor starts where
        /// the one before it ends. Changing one length therefore means shifting every later offset
        /// by the same amount.
        /// </summary>
        public static string Text01() { return CachedStrings[1] ?? Decode(1, 16, 33); }
        public static string Text02() { return CachedStrings[2] ?? Decode(2, 49, 7); }
        public static string Text03() { return CachedStrings[3] ?? Decode(3, 56, 26); }
        public static string Text04() { return CachedStrings[4] ?? Decode(4, 82, 12); }
        public static string Text05() { return CachedStrings[5] ?? Decode(5, 94, 8); }
        public static string Text06() { return CachedStrings[6] ?? Decode(6, 102, 45); }
        public static string Text07() { return CachedStrings[7] ?? Decode(7, 147, 51); }
        public static string Text08() { return CachedStrings[8] ?? Decode(8, 198, 39); }
        public static string Text09() { return CachedStrings[9] ?? Decode(9, 237, 44); }
        public static string Text10() { return CachedStrings[10] ?? Decode(10, 281, 45); }
        public static string Text11() { return CachedStrings[11] ?? Decode(11, 326, 17); }
        public static string Text12() { return CachedStrings[12] ?? Decode(12, 343, 16); }
        public static string Text13() { return CachedStrings[13] ?? Decode(13, 359, 18); }
        public static string Text14() { return CachedStrings[14] ?? Decode(14, 377, 18); }
        public static string Text15() { return CachedStrings[15] ?? Decode(15, 395, 12); }
        public static string Text16() { return CachedStrings[16] ?? Decode(16, 407, 15); }
        public static string Text17() { return CachedStrings[17] ?? Decode(17, 422, 19); }
        public static string Text18() { return CachedStrings[18] ?? Decode(18, 441, 12); }
        public static string Text19() { return CachedStrings[19] ?? Decode(19, 453, 10); }
        /// <summary>
        /// This is the longest slice, 85 bytes from 463 through 547, and the next offset is 548 =
        /// 463 + 85.
        /// </summary>
        public static string Text20() { return CachedStrings[20] ?? Decode(20, 463, 85); }
        public static string Text21() { return CachedStrings[21] ?? Decode(21, 548, 15); }
        public static string Text22() { return CachedStrings[22] ?? Decode(22, 563, 4); }
        /// <summary>
        /// With a length of zero, GetString reads no byte and returns an empty string. That is why
        /// Text23 can share offset 567 with Text24 without overlapping it. The empty result is
        /// non-null, so it is cached like any other.
        /// </summary>
        public static string Text23() { return CachedStrings[23] ?? Decode(23, 567, 0); }
        /// <summary>
        /// Text24 through Text29 read one byte each, and Text30 and Text31 read two bytes each. A
        /// one-byte slice gives a single character only if that decoded byte is below 128, because
        /// a lone lead byte decodes as a replacement character.
        /// </summary>
        public static string Text24() { return CachedStrings[24] ?? Decode(24, 567, 1); }
        public static string Text25() { return CachedStrings[25] ?? Decode(25, 568, 1); }
        public static string Text26() { return CachedStrings[26] ?? Decode(26, 569, 3); }
        public static string Text27() { return CachedStrings[27] ?? Decode(27, 572, 1); }
        public static string Text28() { return CachedStrings[28] ?? Decode(28, 573, 1); }
        public static string Text29() { return CachedStrings[29] ?? Decode(29, 574, 1); }
        public static string Text30() { return CachedStrings[30] ?? Decode(30, 575, 2); }
        public static string Text31() { return CachedStrings[31] ?? Decode(31, 577, 2); }
        /// <summary>
        /// Text32 starts at 579, which is Text31's 577 plus its length of 2, and reads 44 bytes
        /// through 622. Text33 then starts at 623.
        /// </summary>
        public static string Text32() { return CachedStrings[32] ?? Decode(32, 579, 44); }
        public static string Text33() { return CachedStrings[33] ?? Decode(33, 623, 42); }
        /// <summary>
        /// The last slice ends at 665 + 4 = 669, which is exactly the buffer length set in the
        /// static constructor. Adding an entry means enlarging this buffer and CachedStrings
        /// together and adding matching byte assignments.
        /// </summary>
        public static string Text34() { return CachedStrings[34] ?? Decode(34, 665, 4); }

        /// <summary>
        /// The runtime runs this once, before the first access to any static member. This ensures
        /// EncodedBytes and CachedStrings exist and are decoded before any accessor or Decode reads
        /// them. If an exception is thrown here, the type becomes unusable and every later access
        /// throws TypeInitializationException.
        /// </summary>
        static StringTable2()
        {
            // There are 35 slots, one for each accessor from Text00 to Text34. An index of 35 or
            // more would throw IndexOutOfRangeException.
            CachedStrings = new string[35];
            // The size 669 is the end of the last slice (665 + 4). The array starts all zero, and
            // the assignments below set every index from 0 to 668.
            EncodedBytes = new byte[669];
            // The values assigned from here on are the masked form. None of them is usable text
            // until the loop at the end of this constructor has processed it.
            EncodedBytes[0] = 150;
            EncodedBytes[1] = 255;
            EncodedBytes[2] = 229;
            EncodedBytes[3] = 246;
            EncodedBytes[4] = 253;
            EncodedBytes[5] = 219;
            EncodedBytes[6] = 205;
            EncodedBytes[7] = 207;
            EncodedBytes[8] = 210;
            EncodedBytes[9] = 209;
            EncodedBytes[10] = 207;
            EncodedBytes[11] = 199;
            EncodedBytes[12] = 207;
            EncodedBytes[13] = 203;
            EncodedBytes[14] = 193;
            EncodedBytes[15] = 155;
            // Index 16 begins Text01's 33-byte slice, which runs through index 48.
            EncodedBytes[16] = 238;
            EncodedBytes[17] = 254;
            EncodedBytes[18] = 246;
            EncodedBytes[19] = 248;
            EncodedBytes[20] = 250;
            EncodedBytes[21] = 240;
            EncodedBytes[22] = 156;
            EncodedBytes[23] = 240;
            EncodedBytes[24] = 215;
            EncodedBytes[25] = 199;
            EncodedBytes[26] = 209;
            EncodedBytes[27] = 221;
            EncodedBytes[28] = 218;
            EncodedBytes[29] = 151;
            EncodedBytes[30] = 156;
            EncodedBytes[31] = 159;
            EncodedBytes[32] = 164;
            EncodedBytes[33] = 255;
            EncodedBytes[34] = 229;
            EncodedBytes[35] = 186;
            EncodedBytes[36] = 234;
            EncodedBytes[37] = 208;
            EncodedBytes[38] = 237;
            EncodedBytes[39] = 164;
            EncodedBytes[40] = 254;
            EncodedBytes[41] = 169;
            EncodedBytes[42] = 174;
            EncodedBytes[43] = 213;
            EncodedBytes[44] = 203;
            EncodedBytes[45] = 180;
            EncodedBytes[46] = 192;
            EncodedBytes[47] = 218;
            EncodedBytes[48] = 219;
            // Index 49 begins Text02, which is 7 bytes and ends at 55. Text03 follows at 56 with
            // 26 bytes, through 81.
            EncodedBytes[49] = 181;
            EncodedBytes[50] = 236;
            EncodedBytes[51] = 244;
            EncodedBytes[52] = 173;
            EncodedBytes[53] = 251;
            EncodedBytes[54] = 195;
            EncodedBytes[55] = 252;
            EncodedBytes[56] = 198;
            EncodedBytes[57] = 222;
            EncodedBytes[58] = 163;
            EncodedBytes[59] = 213;
            EncodedBytes[60] = 201;
            EncodedBytes[61] = 214;
            EncodedBytes[62] = 180;
            EncodedBytes[63] = 243;
            EncodedBytes[64] = 131;
            EncodedBytes[65] = 135;
            EncodedBytes[66] = 141;
            EncodedBytes[67] = 201;
            EncodedBytes[68] = 135;
            EncodedBytes[69] = 130;
            EncodedBytes[70] = 156;
            EncodedBytes[71] = 130;
            EncodedBytes[72] = 144;
            EncodedBytes[73] = 151;
            EncodedBytes[74] = 192;
            EncodedBytes[75] = 146;
            EncodedBytes[76] = 146;
            EncodedBytes[77] = 134;
            EncodedBytes[78] = 150;
            EncodedBytes[79] = 145;
            EncodedBytes[80] = 159;
            EncodedBytes[81] = 159;
            // Index 82 begins Text04, 12 bytes through 93, and Text05 follows at 94 with 8 bytes
            // through 101.
            EncodedBytes[82] = 177;
            EncodedBytes[83] = 183;
            EncodedBytes[84] = 189;
            EncodedBytes[85] = 190;
            EncodedBytes[86] = 184;
            EncodedBytes[87] = 162;
            EncodedBytes[88] = 166;
            EncodedBytes[89] = 158;
            EncodedBytes[90] = 195;
            EncodedBytes[91] = 149;
            EncodedBytes[92] = 151;
            EncodedBytes[93] = 168;
            EncodedBytes[94] = 157;
            EncodedBytes[95] = 155;
            EncodedBytes[96] = 172;
            EncodedBytes[97] = 164;
            EncodedBytes[98] = 230;
            EncodedBytes[99] = 177;
            EncodedBytes[100] = 163;
            EncodedBytes[101] = 163;
            // Index 102 begins Text06, 45 bytes through 146, and Text07's 51 bytes then run from
            // 147 to 197.
            EncodedBytes[102] = 152;
            EncodedBytes[103] = 128;
            EncodedBytes[104] = 241;
            EncodedBytes[105] = 135;
            EncodedBytes[106] = 159;
            EncodedBytes[107] = 128;
            EncodedBytes[108] = 230;
            EncodedBytes[109] = 166;
            EncodedBytes[110] = 182;
            EncodedBytes[111] = 166;
            EncodedBytes[112] = 178;
            EncodedBytes[113] = 178;
            EncodedBytes[114] = 174;
            EncodedBytes[115] = 188;
            EncodedBytes[116] = 254;
            EncodedBytes[117] = 187;
            EncodedBytes[118] = 179;
            EncodedBytes[119] = 184;
            EncodedBytes[120] = 161;
            EncodedBytes[121] = 243;
            EncodedBytes[122] = 190;
            EncodedBytes[123] = 190;
            EncodedBytes[124] = 162;
            EncodedBytes[125] = 247;
            EncodedBytes[126] = 183;
            EncodedBytes[127] = 186;
            EncodedBytes[128] = 68;
            EncodedBytes[129] = 95;
            EncodedBytes[130] = 73;
            EncodedBytes[131] = 64;
            EncodedBytes[132] = 64;
            EncodedBytes[133] = 15;
            EncodedBytes[134] = 69;
            EncodedBytes[135] = 67;
            EncodedBytes[136] = 68;
            EncodedBytes[137] = 76;
            EncodedBytes[138] = 14;
            EncodedBytes[139] = 89;
            EncodedBytes[140] = 75;
            EncodedBytes[141] = 75;
            EncodedBytes[142] = 4;
            EncodedBytes[143] = 67;
            EncodedBytes[144] = 83;
            EncodedBytes[145] = 87;
            EncodedBytes[146] = 93;
            EncodedBytes[147] = 109;
            EncodedBytes[148] = 115;
            EncodedBytes[149] = 12;
            EncodedBytes[150] = 120;
            EncodedBytes[151] = 98;
            EncodedBytes[152] = 115;
            EncodedBytes[153] = 19;
            EncodedBytes[154] = 86;
            EncodedBytes[155] = 88;
            EncodedBytes[156] = 90;
            EncodedBytes[157] = 82;
            EncodedBytes[158] = 20;
            EncodedBytes[159] = 81;
            EncodedBytes[160] = 101;
            EncodedBytes[161] = 110;
            EncodedBytes[162] = 123;
            EncodedBytes[163] = 41;
            EncodedBytes[164] = 96;
            EncodedBytes[165] = 96;
            EncodedBytes[166] = 120;
            EncodedBytes[167] = 45;
            EncodedBytes[168] = 97;
            EncodedBytes[169] = 108;
            EncodedBytes[170] = 110;
            EncodedBytes[171] = 117;
            EncodedBytes[172] = 103;
            EncodedBytes[173] = 110;
            EncodedBytes[174] = 106;
            EncodedBytes[175] = 37;
            EncodedBytes[176] = 123;
            EncodedBytes[177] = 117;
            EncodedBytes[178] = 97;
            EncodedBytes[179] = 57;
            EncodedBytes[180] = 110;
            EncodedBytes[181] = 109;
            EncodedBytes[182] = 115;
            EncodedBytes[183] = 123;
            EncodedBytes[184] = 123;
            EncodedBytes[185] = 127;
            EncodedBytes[186] = 117;
            EncodedBytes[187] = 98;
            EncodedBytes[188] = 54;
            EncodedBytes[189] = 99;
            EncodedBytes[190] = 123;
            EncodedBytes[191] = 53;
            EncodedBytes[192] = 3;
            EncodedBytes[193] = 6;
            EncodedBytes[194] = 24;
            EncodedBytes[195] = 6;
            EncodedBytes[196] = 28;
            EncodedBytes[197] = 27;
            // Index 198 begins Text08's 39 bytes, ending at 236, and Text09 follows at 237 with 44
            // bytes.
            EncodedBytes[198] = 41;
            EncodedBytes[199] = 31;
            EncodedBytes[200] = 16;
            EncodedBytes[201] = 12;
            EncodedBytes[202] = 18;
            EncodedBytes[203] = 65;
            EncodedBytes[204] = 9;
            EncodedBytes[205] = 4;
            EncodedBytes[206] = 7;
            EncodedBytes[207] = 16;
            EncodedBytes[208] = 8;
            EncodedBytes[209] = 9;
            EncodedBytes[210] = 29;
            EncodedBytes[211] = 29;
            EncodedBytes[212] = 94;
            EncodedBytes[213] = 27;
            EncodedBytes[214] = 9;
            EncodedBytes[215] = 15;
            EncodedBytes[216] = 27;
            EncodedBytes[217] = 29;
            EncodedBytes[218] = 23;
            EncodedBytes[219] = 81;
            EncodedBytes[220] = 34;
            EncodedBytes[221] = 58;
            EncodedBytes[222] = 71;
            EncodedBytes[223] = 49;
            EncodedBytes[224] = 21;
            EncodedBytes[225] = 10;
            EncodedBytes[226] = 104;
            EncodedBytes[227] = 57;
            EncodedBytes[228] = 60;
            EncodedBytes[229] = 32;
            EncodedBytes[230] = 47;
            EncodedBytes[231] = 40;
            EncodedBytes[232] = 49;
            EncodedBytes[233] = 48;
            EncodedBytes[234] = 41;
            EncodedBytes[235] = 47;
            EncodedBytes[236] = 33;
            EncodedBytes[237] = 1;
            EncodedBytes[238] = 37;
            EncodedBytes[239] = 44;
            EncodedBytes[240] = 54;
            EncodedBytes[241] = 62;
            EncodedBytes[242] = 60;
            EncodedBytes[243] = 121;
            EncodedBytes[244] = 42;
            EncodedBytes[245] = 48;
            EncodedBytes[246] = 124;
            EncodedBytes[247] = 62;
            EncodedBytes[248] = 62;
            EncodedBytes[249] = 54;
            EncodedBytes[250] = 49;
            EncodedBytes[251] = 63;
            EncodedBytes[252] = 35;
            EncodedBytes[253] = 39;
            EncodedBytes[254] = 116;
            EncodedBytes[255] = 33;
            // From index 256 on, the mask repeats. The cast to byte in the loop keeps only the low
            // 8 bits of index ^ 170, so index 256 is masked the same way as index 0, and index 300
            // the same way as index 44.
            EncodedBytes[256] = 207;
            EncodedBytes[257] = 198;
            EncodedBytes[258] = 216;
            EncodedBytes[259] = 198;
            EncodedBytes[260] = 220;
            EncodedBytes[261] = 206;
            EncodedBytes[262] = 222;
            EncodedBytes[263] = 212;
            EncodedBytes[264] = 130;
            EncodedBytes[265] = 247;
            EncodedBytes[266] = 237;
            EncodedBytes[267] = 146;
            EncodedBytes[268] = 226;
            EncodedBytes[269] = 248;
            EncodedBytes[270] = 229;
            EncodedBytes[271] = 133;
            EncodedBytes[272] = 222;
            EncodedBytes[273] = 210;
            EncodedBytes[274] = 202;
            EncodedBytes[275] = 220;
            EncodedBytes[276] = 221;
            EncodedBytes[277] = 203;
            EncodedBytes[278] = 211;
            EncodedBytes[279] = 207;
            EncodedBytes[280] = 203;
            EncodedBytes[281] = 250;
            EncodedBytes[282] = 254;
            EncodedBytes[283] = 242;
            EncodedBytes[284] = 247;
            EncodedBytes[285] = 243;
            EncodedBytes[286] = 154;
            EncodedBytes[287] = 248;
            EncodedBytes[288] = 239;
            EncodedBytes[289] = 255;
            EncodedBytes[290] = 233;
            EncodedBytes[291] = 229;
            EncodedBytes[292] = 222;
            EncodedBytes[293] = 253;
            EncodedBytes[294] = 227;
            EncodedBytes[295] = 163;
            EncodedBytes[296] = 210;
            EncodedBytes[297] = 239;
            EncodedBytes[298] = 245;
            EncodedBytes[299] = 230;
            EncodedBytes[300] = 239;
            EncodedBytes[301] = 233;
            EncodedBytes[302] = 247;
            EncodedBytes[303] = 171;
            EncodedBytes[304] = 211;
            EncodedBytes[305] = 246;
            EncodedBytes[306] = 232;
            EncodedBytes[307] = 246;
            EncodedBytes[308] = 236;
            EncodedBytes[309] = 235;
            EncodedBytes[310] = 178;
            EncodedBytes[311] = 201;
            EncodedBytes[312] = 255;
            EncodedBytes[313] = 160;
            EncodedBytes[314] = 244;
            EncodedBytes[315] = 240;
            EncodedBytes[316] = 184;
            EncodedBytes[317] = 197;
            EncodedBytes[318] = 241;
            EncodedBytes[319] = 230;
            EncodedBytes[320] = 133;
            EncodedBytes[321] = 158;
            EncodedBytes[322] = 154;
            EncodedBytes[323] = 138;
            EncodedBytes[324] = 139;
            EncodedBytes[325] = 156;
            EncodedBytes[326] = 173;
            EncodedBytes[327] = 129;
            EncodedBytes[328] = 144;
            EncodedBytes[329] = 134;
            EncodedBytes[330] = 129;
            EncodedBytes[331] = 133;
            EncodedBytes[332] = 159;
            EncodedBytes[333] = 162;
            EncodedBytes[334] = 156;
            EncodedBytes[335] = 140;
            EncodedBytes[336] = 137;
            EncodedBytes[337] = 143;
            EncodedBytes[338] = 139;
            EncodedBytes[339] = 173;
            EncodedBytes[340] = 155;
            EncodedBytes[341] = 135;
            EncodedBytes[342] = 136;
            EncodedBytes[343] = 190;
            EncodedBytes[344] = 147;
            EncodedBytes[345] = 157;
            EncodedBytes[346] = 147;
            EncodedBytes[347] = 148;
            EncodedBytes[348] = 154;
            EncodedBytes[349] = 181;
            EncodedBytes[350] = 129;
            EncodedBytes[351] = 129;
            EncodedBytes[352] = 190;
            EncodedBytes[353] = 164;
            EncodedBytes[354] = 166;
            EncodedBytes[355] = 157;
            EncodedBytes[356] = 171;
            EncodedBytes[357] = 183;
            EncodedBytes[358] = 184;
            EncodedBytes[359] = 136;
            EncodedBytes[360] = 176;
            EncodedBytes[361] = 177;
            EncodedBytes[362] = 175;
            EncodedBytes[363] = 179;
            EncodedBytes[364] = 143;
            EncodedBytes[365] = 170;
            EncodedBytes[366] = 180;
            EncodedBytes[367] = 170;
            EncodedBytes[368] = 168;
            EncodedBytes[369] = 175;
            EncodedBytes[370] = 149;
            EncodedBytes[371] = 188;
            EncodedBytes[372] = 173;
            EncodedBytes[373] = 172;
            EncodedBytes[374] = 189;
            EncodedBytes[375] = 186;
            EncodedBytes[376] = 183;
            EncodedBytes[377] = 149;
            EncodedBytes[378] = 185;
            EncodedBytes[379] = 191;
            EncodedBytes[380] = 183;
            EncodedBytes[381] = 187;
            EncodedBytes[382] = 157;
            EncodedBytes[383] = 184;
            EncodedBytes[384] = 90;
            EncodedBytes[385] = 68;
            EncodedBytes[386] = 90;
            EncodedBytes[387] = 93;
            EncodedBytes[388] = 99;
            EncodedBytes[389] = 74;
            EncodedBytes[390] = 95;
            EncodedBytes[391] = 94;
            EncodedBytes[392] = 67;
            EncodedBytes[393] = 68;
            EncodedBytes[394] = 69;
            EncodedBytes[395] = 110;
            EncodedBytes[396] = 109;
            EncodedBytes[397] = 101;
            EncodedBytes[398] = 81;
            EncodedBytes[399] = 81;
            EncodedBytes[400] = 78;
            EncodedBytes[401] = 84;
            EncodedBytes[402] = 86;
            EncodedBytes[403] = 109;
            EncodedBytes[404] = 91;
            EncodedBytes[405] = 71;
            EncodedBytes[406] = 72;
            EncodedBytes[407] = 109;
            EncodedBytes[408] = 64;
            EncodedBytes[409] = 92;
            EncodedBytes[410] = 86;
            EncodedBytes[411] = 88;
            EncodedBytes[412] = 90;
            EncodedBytes[413] = 82;
            EncodedBytes[414] = 122;
            EncodedBytes[415] = 84;
            EncodedBytes[416] = 103;
            EncodedBytes[417] = 110;
            EncodedBytes[418] = 92;
            EncodedBytes[419] = 108;
            EncodedBytes[420] = 118;
            EncodedBytes[421] = 123;
            EncodedBytes[422] = 95;
            EncodedBytes[423] = 104;
            EncodedBytes[424] = 110;
            EncodedBytes[425] = 102;
            EncodedBytes[426] = 99;
            EncodedBytes[427] = 117;
            EncodedBytes[428] = 71;
            EncodedBytes[429] = 107;
            EncodedBytes[430] = 104;
            EncodedBytes[431] = 71;
            EncodedBytes[432] = 111;
            EncodedBytes[433] = 111;
            EncodedBytes[434] = 108;
            EncodedBytes[435] = 118;
            EncodedBytes[436] = 112;
            EncodedBytes[437] = 75;
            EncodedBytes[438] = 121;
            EncodedBytes[439] = 101;
            EncodedBytes[440] = 102;
            EncodedBytes[441] = 64;
            EncodedBytes[442] = 100;
            EncodedBytes[443] = 112;
            EncodedBytes[444] = 120;
            EncodedBytes[445] = 115;
            EncodedBytes[446] = 117;
            EncodedBytes[447] = 103;
            EncodedBytes[448] = 14;
            EncodedBytes[449] = 63;
            EncodedBytes[450] = 13;
            EncodedBytes[451] = 17;
            EncodedBytes[452] = 26;
            EncodedBytes[453] = 38;
            EncodedBytes[454] = 31;
            EncodedBytes[455] = 62;
            EncodedBytes[456] = 7;
            EncodedBytes[457] = 15;
            EncodedBytes[458] = 5;
            EncodedBytes[459] = 2;
            EncodedBytes[460] = 18;
            EncodedBytes[461] = 2;
            EncodedBytes[462] = 0;
            // Index 463 begins Text20's 85-byte slice, the longest in the table, which ends at
            // index 547.
            EncodedBytes[463] = 74;
            EncodedBytes[464] = 51;
            EncodedBytes[465] = 53;
            EncodedBytes[466] = 59;
            EncodedBytes[467] = 56;
            EncodedBytes[468] = 58;
            EncodedBytes[469] = 81;
            EncodedBytes[470] = 49;
            EncodedBytes[471] = 24;
            EncodedBytes[472] = 6;
            EncodedBytes[473] = 18;
            EncodedBytes[474] = 28;
            EncodedBytes[475] = 33;
            EncodedBytes[476] = 4;
            EncodedBytes[477] = 24;
            EncodedBytes[478] = 90;
            EncodedBytes[479] = 37;
            EncodedBytes[480] = 38;
            EncodedBytes[481] = 62;
            EncodedBytes[482] = 47;
            EncodedBytes[483] = 32;
            EncodedBytes[484] = 32;
            EncodedBytes[485] = 60;
            EncodedBytes[486] = 98;
            EncodedBytes[487] = 4;
            EncodedBytes[488] = 47;
            EncodedBytes[489] = 51;
            EncodedBytes[490] = 47;
            EncodedBytes[491] = 51;
            EncodedBytes[492] = 50;
            EncodedBytes[493] = 105;
            EncodedBytes[494] = 16;
            EncodedBytes[495] = 40;
            EncodedBytes[496] = 105;
            EncodedBytes[497] = 63;
            EncodedBytes[498] = 57;
            EncodedBytes[499] = 98;
            EncodedBytes[500] = 61;
            EncodedBytes[501] = 48;
            EncodedBytes[502] = 49;
            EncodedBytes[503] = 45;
            EncodedBytes[504] = 61;
            EncodedBytes[505] = 61;
            EncodedBytes[506] = 53;
            EncodedBytes[507] = 63;
            EncodedBytes[508] = 34;
            EncodedBytes[509] = 120;
            EncodedBytes[510] = 35;
            EncodedBytes[511] = 60;
            EncodedBytes[512] = 196;
            EncodedBytes[513] = 207;
            EncodedBytes[514] = 199;
            EncodedBytes[515] = 222;
            EncodedBytes[516] = 221;
            EncodedBytes[517] = 128;
            EncodedBytes[518] = 216;
            EncodedBytes[519] = 192;
            EncodedBytes[520] = 145;
            EncodedBytes[521] = 199;
            EncodedBytes[522] = 193;
            EncodedBytes[523] = 200;
            EncodedBytes[524] = 203;
            EncodedBytes[525] = 215;
            EncodedBytes[526] = 203;
            EncodedBytes[527] = 215;
            EncodedBytes[528] = 206;
            EncodedBytes[529] = 203;
            EncodedBytes[530] = 202;
            EncodedBytes[531] = 214;
            EncodedBytes[532] = 216;
            EncodedBytes[533] = 214;
            EncodedBytes[534] = 208;
            EncodedBytes[535] = 216;
            EncodedBytes[536] = 193;
            EncodedBytes[537] = 196;
            EncodedBytes[538] = 217;
            EncodedBytes[539] = 223;
            EncodedBytes[540] = 210;
            EncodedBytes[541] = 216;
            EncodedBytes[542] = 195;
            EncodedBytes[543] = 155;
            EncodedBytes[544] = 242;
            EncodedBytes[545] = 234;
            EncodedBytes[546] = 229;
            EncodedBytes[547] = 229;
            // Index 548 begins Text21, 15 bytes through 562. Text22 follows at 563 with 4 bytes,
            // through 566.
            EncodedBytes[548] = 221;
            EncodedBytes[549] = 234;
            EncodedBytes[550] = 224;
            EncodedBytes[551] = 232;
            EncodedBytes[552] = 225;
            EncodedBytes[553] = 247;
            EncodedBytes[554] = 229;
            EncodedBytes[555] = 229;
            EncodedBytes[556] = 214;
            EncodedBytes[557] = 245;
            EncodedBytes[558] = 235;
            EncodedBytes[559] = 227;
            EncodedBytes[560] = 243;
            EncodedBytes[561] = 247;
            EncodedBytes[562] = 253;
            EncodedBytes[563] = 246;
            EncodedBytes[564] = 252;
            EncodedBytes[565] = 250;
            EncodedBytes[566] = 242;
            // Index 567 is read only by Text24. Text23 also points here, but its length is 0, so
            // it reads nothing. Text25 reads the single byte at 568.
            EncodedBytes[567] = 255;
            EncodedBytes[568] = 250;
            // Indices 569 to 571 form Text26's three-byte slice.
            EncodedBytes[569] = 192;
            EncodedBytes[570] = 228;
            EncodedBytes[571] = 246;
            // From index 572, Text27, Text28 and Text29 take one byte each. Text30 takes 575 and
            // 576, and Text31 takes 577 and 578.
            EncodedBytes[572] = 229;
            EncodedBytes[573] = 227;
            EncodedBytes[574] = 230;
            EncodedBytes[575] = 231;
            EncodedBytes[576] = 219;
            EncodedBytes[577] = 153;
            EncodedBytes[578] = 218;
            EncodedBytes[579] = 172;
            EncodedBytes[580] = 156;
            EncodedBytes[581] = 157;
            EncodedBytes[582] = 131;
            EncodedBytes[583] = 159;
            EncodedBytes[584] = 194;
            EncodedBytes[585] = 140;
            EncodedBytes[586] = 131;
            EncodedBytes[587] = 130;
            EncodedBytes[588] = 147;
            EncodedBytes[589] = 149;
            EncodedBytes[590] = 150;
            EncodedBytes[591] = 128;
            EncodedBytes[592] = 158;
            EncodedBytes[593] = 219;
            EncodedBytes[594] = 156;
            EncodedBytes[595] = 140;
            EncodedBytes[596] = 140;
            EncodedBytes[597] = 150;
            EncodedBytes[598] = 146;
            EncodedBytes[599] = 154;
            EncodedBytes[600] = 210;
            EncodedBytes[601] = 135;
            EncodedBytes[602] = 157;
            EncodedBytes[603] = 194;
            EncodedBytes[604] = 146;
            EncodedBytes[605] = 150;
            EncodedBytes[606] = 212;
            EncodedBytes[607] = 133;
            EncodedBytes[608] = 184;
            EncodedBytes[609] = 164;
            EncodedBytes[610] = 174;
            EncodedBytes[611] = 160;
            EncodedBytes[612] = 162;
            EncodedBytes[613] = 170;
            EncodedBytes[614] = 191;
            EncodedBytes[615] = 237;
            EncodedBytes[616] = 174;
            EncodedBytes[617] = 172;
            EncodedBytes[618] = 161;
            EncodedBytes[619] = 165;
            EncodedBytes[620] = 175;
            EncodedBytes[621] = 169;
            EncodedBytes[622] = 163;
            // Index 623 begins Text33, 42 bytes through 664.
            EncodedBytes[623] = 128;
            EncodedBytes[624] = 168;
            EncodedBytes[625] = 169;
            EncodedBytes[626] = 183;
            EncodedBytes[627] = 171;
            EncodedBytes[628] = 254;
            EncodedBytes[629] = 176;
            EncodedBytes[630] = 191;
            EncodedBytes[631] = 190;
            EncodedBytes[632] = 167;
            EncodedBytes[633] = 161;
            EncodedBytes[634] = 162;
            EncodedBytes[635] = 180;
            EncodedBytes[636] = 178;
            EncodedBytes[637] = 247;
            EncodedBytes[638] = 176;
            EncodedBytes[639] = 160;
            EncodedBytes[640] = 88;
            EncodedBytes[641] = 66;
            EncodedBytes[642] = 70;
            EncodedBytes[643] = 78;
            EncodedBytes[644] = 14;
            EncodedBytes[645] = 91;
            EncodedBytes[646] = 65;
            EncodedBytes[647] = 30;
            EncodedBytes[648] = 70;
            EncodedBytes[649] = 66;
            EncodedBytes[650] = 0;
            EncodedBytes[651] = 81;
            EncodedBytes[652] = 84;
            EncodedBytes[653] = 72;
            EncodedBytes[654] = 66;
            EncodedBytes[655] = 76;
            EncodedBytes[656] = 86;
            EncodedBytes[657] = 94;
            EncodedBytes[658] = 24;
            EncodedBytes[659] = 74;
            EncodedBytes[660] = 95;
            EncodedBytes[661] = 73;
            EncodedBytes[662] = 85;
            EncodedBytes[663] = 83;
            EncodedBytes[664] = 85;
            // Indices 665 to 668 form Text34's slice, the last four bytes of the buffer.
            EncodedBytes[665] = 29;
            EncodedBytes[666] = 87;
            EncodedBytes[667] = 67;
            EncodedBytes[668] = 84;
            // This loop must run after every assignment above, because a byte assigned after it
            // would stay masked. It must also run only once. XOR with the same value undoes
            // itself, so a second pass over the buffer would restore the masked values.
            for (int index = 0; index < EncodedBytes.Length; index++)
            {
                // Each byte is XORed with its index and with 170 as int values, and the cast keeps
                // the low 8 bits. Worked on the key alone: at index 5 the mask is 5 ^ 170 = 175,
                // so a stored byte s becomes s ^ 175, and applying ^ 175 again returns s.
                EncodedBytes[index] = (byte)(EncodedBytes[index] ^ index ^ 170);
            }
        }
    }
}
namespace ProfileImport
{
    using System.Collections.Generic;
    using WELBETOR.RalreRio.Plugins.Import.Tm3da.Windows;

    /// <summary>
    /// Contract for finding and saving profiles as ImportedProfileViewModel objects. Callers work
    /// through these two members without depending on a concrete importer.
    /// </summary>
    public interface IProfileImporter
    {
        /// <summary>
        /// Takes the setting as a string and returns an IReadOnlyList. Callers can index and count
        /// the result, but cannot add or remove items through this interface type.
        /// </summary>
        IReadOnlyList<ImportedProfileViewModel> FindProfiles(string pixelsPerDrawingUnitSetting);
        /// <summary>
        /// Accepts any IEnumerable, so callers can pass back a FindProfiles result, a filtered
        /// subset of it, or a lazily built sequence. A lazy sequence is evaluated again each time
        /// an implementation enumerates it.
        /// </summary>
        void SaveProfiles(IEnumerable<ImportedProfileViewModel> profiles);
    }
}
