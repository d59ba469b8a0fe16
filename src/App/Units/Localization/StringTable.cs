/*
 * Packs a fixed set of UTF-8 strings into one byte array and hands them out through numbered
 * accessors. The static constructor fills EncodedData and reverses a position-keyed XOR in place,
 * so later reads see plain bytes. Each GetTextN pairs a Cache slot with a fixed offset and byte
 * length. On the first call, Load turns that slice into a string and stores it in the slot, and
 * later calls return the stored string. UnitSettingsPanel uses these strings as
 * dependency-property names and as item labels.
 */
namespace App.Units.Localization
{
    using System.Text;
    using System.Runtime.InteropServices;
    [StructLayoutAttribute(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable
    {
        /// <summary>
        /// After the static constructor finishes, this holds plain UTF-8 bytes. The 51 accessor
        /// slices lie back to back from offset 0 up to 652, with no gaps or overlaps, so changing
        /// one string's byte length means shifting the offsets of every accessor after it.
        /// </summary>
        internal static byte[] EncodedData;
        /// <summary>
        /// Holds one slot per accessor, indices 0 to 50. A null slot means the string has not been
        /// loaded yet, which is what makes the ?? in each accessor call Load only on first use.
        /// </summary>
        internal static string[] Cache;

        /// <summary>
        /// The runtime runs this once, before the first access to any static member, so both arrays
        /// are in place and decoded before any accessor can read them.
        /// </summary>
        static StringTable()
        {
            // The size 51 matches the number of GetText accessors and the modulus each accessor
            // applies to its slot number.
            global::App.Units.Localization.StringTable.Cache = new string[51] // 0x00000033
        ;
            // The length must equal the sum of all slice lengths: the last accessor reads 24 bytes
            // from offset 628, ending exactly at 652.
            global::App.Units.Localization.StringTable.EncodedData = new byte[652] // 0x0000028C
        { 206  , 206  , 206  , 200  , 219  , 195  , 216  , 129  , 140  , 211  , 210  , 206  , 192  , 206  , 200  , 236  , 217  , 212  , 214  , 212  , 211  , 220  , 
            209  , 217  , 223  , 222  , 219  , 220  , 240  , 151  , 211  , 222  , 237  , 255  , 229  , 228  , 76  , 61  , 239  , 224  , 64  , 49  , 237  , 67  , 
            52  , 183  , 169  , 180  , 171  , 196  , 234  , 252  , 255  , 243  , 183  , 207  , 253  , 231  , 241  , 229  , 255  , 248  , 250  , 202  , 185  , 146  , 
            133  , 139  , 129  , 131  , 179  , 163  , 135  , 132  , 129  , 149  , 143  , 145  , 129  , 203  , 157  , 137  , 154  , 171  , 145  , 139  , 157  , 137  , 
            155  , 156  , 158  , 174  , 165  , 142  , 153  , 151  , 165  , 167  , 151  , 153  , 161  , 188  , 165  , 185  , 171  , 181  , 165  , 239  , 161  , 181  , 
            166  , 149  , 168  , 180  , 190  , 176  , 178  , 186  , 252  , 142  , 171  , 190  , 178  , 190  , 186  , 247  , 175  , 229  , 87  , 104  , 93  , 93  , 
            113  , 124  , 85  , 64  , 64  , 76  , 76  , 126  , 97  , 66  , 86  , 68  , 94  , 94  , 103  , 117  , 87  , 81  , 87  , 78  , 28  , 84  , 66  , 83  , 
            117  , 66  , 64  , 106  , 89  , 114  , 101  , 107  , 97  , 99  , 83  , 67  , 103  , 100  , 97  , 117  , 111  , 113  , 97  , 90  , 86  , 114  , 118  , 114  , 
            109  , 49  , 123  , 111  , 112  , 80  , 101  , 101  , 73  , 68  , 109  , 120  , 8  , 4  , 4  , 54  , 62  , 0  , 31  , 4  , 22  , 10  , 22  , 4  , 
            57  , 43  , 13  , 11  , 17  , 8  , 86  , 30  , 12  , 29  , 63  , 8  , 6  , 44  , 35  , 8  , 27  , 21  , 27  , 25  , 21  , 12  , 45  , 59  , 47  , 43  , 
            41  , 18  , 16  , 38  , 35  , 41  , 50  , 105  , 35  , 55  , 56  , 24  , 45  , 45  , 1  , 12  , 37  , 48  , 48  , 60  , 60  , 14  , 24  , 50  , 51  , 52  , 
            222  , 194  , 222  , 204  , 241  , 253  , 201  , 206  , 202  , 215  , 142  , 198  , 212  , 197  , 231  , 208  , 206  , 228  , 235  , 192  , 211  , 221  , 211  , 209  , 237  , 227  , 223  , 194  , 223  , 195  , 221  , 195  , 239  , 212  , 218  , 236  , 237  , 231  , 248  , 163  , 229  , 241  , 226  , 174  , 207  , 201  , 199  , 196  , 222  , 181  , 213  , 252  , 234  , 254  , 240  , 205  , 224  , 252  , 190  , 193  , 228  , 248  , 240  , 224  , 137  , 159  , 198  , 172  , 152  , 142  , 128  , 152  , 131  , 151  , 137  , 142  , 136  , 220  , 135  , 138  , 151  , 139  , 151  , 151  , 155  , 145  , 136  , 210  , 135  , 154  , 223  , 146  , 153  , 153  , 146  , 156  , 173  , 190  , 186  , 168  , 186  , 166  , 163  , 163  , 181  , 170  , 174  , 165  , 169  , 176  , 234  , 189  , 187  , 182  , 180  , 158  , 172  , 190  , 184  , 253  , 250  , 17  , 96  , 248  , 183  , 162  , 178  , 166  , 94  , 78  , 65  , 78  , 75  , 65  , 72  , 76  , 64  , 80  , 84  , 68  , 79  , 64  , 65  , 75  , 94  , 108  , 93  , 80  , 89  , 87  , 72  , 104  , 92  , 90  , 68  , 66  , 101  , 82  , 88  , 80  , 105  , 127  , 109  , 109  , 89  , 106  , 101  , 106  , 106  , 119  , 85  , 111  , 111  , 115  , 83  , 96  , 115  , 124  , 112  , 109  , 90  , 122  , 127  , 116  , 127  , 114  , 124  , 85  , 127  , 112  , 125  , 97  , 25  , 39  , 13  , 7  , 9  , 27  , 4  , 56  , 12  , 10  , 20  , 18  , 53  , 2  , 8  , 0  , 25  , 
            15  , 29  , 29  , 50  , 26  , 18  , 26  , 6  , 27  , 37  , 31  , 31  , 3  , 56  , 16  , 36  , 44  , 60  , 33  , 10  , 42  , 47  , 36  , 47  , 34  , 44  , 5  , 47  , 32  , 45  , 49  , 41  , 8  , 45  , 43  , 56  , 62  , 63  , 56  , 7  , 61  , 57  , 37  , 37  , 4  , 49  , 57  , 207  , 200  , 220  , 204  , 202  , 252  , 217  , 223  , 196  , 194  , 195  , 196  , 243  , 201  , 205  , 209  , 233  , 206  , 202  , 223  , 223  , 220  , 217  , 249  , 215  , 208  , 217  , 220  , 215  , 219  , 240  , 220  , 237  , 226  , 252  , 250  , 207  , 225  , 235  , 225  , 231  , 214  , 238  , 232  , 242  , 244  , 197  , 235  , 253  , 247  , 253  , 221  , 251  , 252  , 245  , 240  , 243  , 255  , 212  , 248  , 241  , 254  , 224  , 230  , 185  , 132  , 154  , 157  , 135  , 129  , 139  , 174  , 141  , 143  , 149  , 140  , 136  , 148  , 183  , 128  , 150  , 158  , 155  , 141  , 155  , 155  , 175  , 146  , 128  , 135  , 153  , 159  , 145  , 180  , 155  , 153  , 191  , 166  , 166  , 154  , 161  , 189  , 184  , 164  , 172  , 164  , 132  , 168  , 180  , 162  , 167  , 177  , 179  , 180  , 182  , 170  , 141  , 186  , 176  , 184  , 177  , 167  , 181  , 181  , 133  , 184  , 166  , 161  , 67  , 69  , 79  , 109  , 71  , 93  , 73  , 78  , 86  , 74  , 79  , 79   }
        ;
            // Visits every index once, so the whole array is decoded before Load can read any
            // slice.
            for (int i = 0; i < global::App.Units.Localization.StringTable.EncodedData.Length; i = (i + 1))
            {
                // XORs each byte with its own index and then with 170, so the key differs by
                // position and equal plain bytes at different positions are stored differently.
                // XOR undoes itself, so a second pass would restore the stored form; the loop must
                // run exactly once, and the static constructor ensures this. The cast to byte
                // keeps only the low 8 bits of i: at index 300, the key term is 300 & 255 = 44.
                global::App.Units.Localization.StringTable.EncodedData[i] = (((byte)((global::App.Units.Localization.StringTable.EncodedData[i] ^ i) ^ 170)));
            }
        }
        
        /// <summary>
        /// Decodes length bytes starting at offset as UTF-8. The length counts bytes, not
        /// characters, so a slice holding multi-byte sequences yields a shorter string. GetString
        /// throws ArgumentOutOfRangeException if offset plus length runs past the array.
        /// </summary>
        private static string Load(int slotIndex, int offset, int length) {
            var result = Encoding.UTF8.GetString(EncodedData, offset, length);
            
            // Storing the string before returning it is what lets later calls skip decoding. No
            // lock guards this write, so two threads making the first call at the same moment may
            // each decode the slice, and each stores a string of the same content.
            Cache[slotIndex] = result;
            
            return result;
        }
        
        public static string GetText0() => Cache[0] ?? Load((0%51), 0, 0);
        
        /// <summary>
        /// The slot number modulo 51 equals the slot itself, because every number used is below 51.
        /// For example, GetText1 reads bytes 0 to 6 (offset 0, length 7), and GetText2 starts at 7,
        /// where that slice ends.
        /// </summary>
        public static string GetText1() => Cache[1] ?? Load((1%51), 0, 7);
        
        public static string GetText2() => Cache[2] ?? Load((2%51), 7, 1);
        
        public static string GetText3() => Cache[3] ?? Load((3%51), 8, 1);
        
        public static string GetText4() => Cache[4] ?? Load((4%51), 9, 10);
        
        public static string GetText5() => Cache[5] ?? Load((5%51), 19, 2);
        
        public static string GetText6() => Cache[6] ?? Load((6%51), 21, 2);
        
        public static string GetText7() => Cache[7] ?? Load((7%51), 23, 2);
        
        public static string GetText8() => Cache[8] ?? Load((8%51), 25, 1);
        
        public static string GetText9() => Cache[9] ?? Load((9%51), 26, 2);
        
        public static string GetText10() => Cache[10] ?? Load((10%51), 28, 1);
        
        public static string GetText11() => Cache[11] ?? Load((11%51), 29, 1);
        
        public static string GetText12() => Cache[12] ?? Load((12%51), 30, 1);
        
        public static string GetText13() => Cache[13] ?? Load((13%51), 31, 2);
        
        public static string GetText14() => Cache[14] ?? Load((14%51), 33, 1);
        
        public static string GetText15() => Cache[15] ?? Load((15%51), 34, 4);
        
        public static string GetText16() => Cache[16] ?? Load((16%51), 38, 4);
        
        public static string GetText17() => Cache[17] ?? Load((17%51), 42, 3);
        
        public static string GetText18() => Cache[18] ?? Load((18%51), 45, 1);
        
        public static string GetText19() => Cache[19] ?? Load((19%51), 46, 2);
        
        public static string GetText20() => Cache[20] ?? Load((20%51), 48, 1);
        
        public static string GetText21() => Cache[21] ?? Load((21%51), 49, 5);
        
        public static string GetText22() => Cache[22] ?? Load((22%51), 54, 1);
        
        /// <summary>
        /// GetText23 to GetText31 hold the longer slices of 18 to 29 bytes. Each one starts where
        /// the one before ends, for example 55 + 28 = 83 for GetText24.
        /// </summary>
        public static string GetText23() => Cache[23] ?? Load((23%51), 55, 28);
        
        public static string GetText24() => Cache[24] ?? Load((24%51), 83, 28);
        
        public static string GetText25() => Cache[25] ?? Load((25%51), 111, 18);
        
        public static string GetText26() => Cache[26] ?? Load((26%51), 129, 27);
        
        public static string GetText27() => Cache[27] ?? Load((27%51), 156, 29);
        
        public static string GetText28() => Cache[28] ?? Load((28%51), 185, 29);
        
        public static string GetText29() => Cache[29] ?? Load((29%51), 214, 27);
        
        public static string GetText30() => Cache[30] ?? Load((30%51), 241, 29);
        
        public static string GetText31() => Cache[31] ?? Load((31%51), 270, 29);
        
        /// <summary>
        /// This is the largest slice: 72 bytes from 299 through 370. GetText33 starts at 371.
        /// </summary>
        public static string GetText32() => Cache[32] ?? Load((32%51), 299, 72);
        
        /// <summary>
        /// GetText33 to GetText35 supply the angle item label and the two sort-direction labels in
        /// UnitSettingsPanel.
        /// </summary>
        public static string GetText33() => Cache[33] ?? Load((33%51), 371, 9);
        
        public static string GetText34() => Cache[34] ?? Load((34%51), 380, 11);
        
        public static string GetText35() => Cache[35] ?? Load((35%51), 391, 10);
        
        /// <summary>
        /// GetText36 to GetText50 supply the fifteen dependency-property names registered by
        /// UnitSettingsPanel, so editing their bytes changes the registered names.
        /// </summary>
        public static string GetText36() => Cache[36] ?? Load((36%51), 401, 11);
        
        public static string GetText37() => Cache[37] ?? Load((37%51), 412, 18);
        
        public static string GetText38() => Cache[38] ?? Load((38%51), 430, 19);
        
        public static string GetText39() => Cache[39] ?? Load((39%51), 449, 11);
        
        public static string GetText40() => Cache[40] ?? Load((40%51), 460, 18);
        
        public static string GetText41() => Cache[41] ?? Load((41%51), 478, 19);
        
        public static string GetText42() => Cache[42] ?? Load((42%51), 497, 12);
        
        public static string GetText43() => Cache[43] ?? Load((43%51), 509, 19);
        
        public static string GetText44() => Cache[44] ?? Load((44%51), 528, 20);
        
        public static string GetText45() => Cache[45] ?? Load((45%51), 548, 10);
        
        public static string GetText46() => Cache[46] ?? Load((46%51), 558, 18);
        
        public static string GetText47() => Cache[47] ?? Load((47%51), 576, 14);
        
        public static string GetText48() => Cache[48] ?? Load((48%51), 590, 21);
        
        public static string GetText49() => Cache[49] ?? Load((49%51), 611, 17);
        
        /// <summary>
        /// The last slice ends at 652, which equals EncodedData.Length. Adding a string means
        /// extending the array, the Cache size and the modulus together.
        /// </summary>
        public static string GetText50() => Cache[50] ?? Load((50%51), 628, 24);
    }
}
