/*
 * Turns one byte array into 33 lazily built strings, each looked up by a fixed index. The static
 * constructor first rewrites every byte of EncodedBytes in place. After that, each GetStringN
 * accessor returns its cached string, or calls Decode on its own slice of the array. Decode reads
 * that slice as UTF-8 and stores the result in CachedStrings. The slices sit end to end with no
 * gaps, from offset 0 up to offset 800.
 */
namespace PluginBindings.Strings;

using System.Runtime.InteropServices;
using System.Text;

[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class StringTable
{
    /// <summary>
    /// The content is only readable after the static constructor has run. Each accessor owns a
    /// fixed offset and length inside this array, so inserting or removing bytes shifts every later
    /// slice and breaks their offsets.
    /// </summary>
    internal static byte[] EncodedBytes = new byte[] { 195, 197, 133, 234, 239, 235, 140, 224, 199, 215, 193, 205, 202, 247, 246, 234, 243, 245, 251, 248, 250, 145, 241, 216, 198,
        210, 220, 225, 196, 216, 154, 229, 230, 254, 239, 224, 224, 252, 162, 194, 244, 230, 242, 247, 239, 226, 243, 171, 200, 254, 235, 246, 235, 237, 255, 248,
        225, 210, 243, 229, 255, 225, 245, 225, 131, 132, 134, 187, 139, 158, 153, 132, 144, 134, 132, 173, 143, 132, 129, 139, 137, 158, 171, 141, 159, 139, 137,
        142, 166, 150, 136, 133, 183, 148, 128, 156, 188, 174, 132, 160, 173, 170, 162, 190, 167, 144, 180, 160, 178, 178, 183, 145, 191, 163, 172, 152, 171, 171,
        179, 176, 179, 167, 185, 178, 131, 167, 176, 180, 94, 78, 91, 106, 70, 74, 79, 70, 97, 75, 69, 66, 77, 101, 75, 93, 110, 94, 64, 77, 127, 74, 72, 82, 95,
        82, 68, 88, 85, 98, 68, 81, 107, 127, 109, 122, 77, 103, 105, 110, 105, 82, 117, 100, 117, 115, 109, 106, 116, 79, 125, 97, 106, 92, 116, 120, 113, 120, 86,
        126, 100, 66, 100, 113, 11, 31, 13, 26, 44, 26, 24, 25, 13, 13, 34, 20, 18, 19, 11, 11, 46, 30, 0, 13, 61, 23, 25, 30, 25, 26, 30, 22, 48, 24, 6, 32, 58, 47,
        41, 61, 43, 60, 9, 63, 48, 44, 50, 8, 37, 40, 42, 6, 50, 62, 59, 50, 55, 49, 59, 8, 34, 55, 49, 37, 51, 36, 17, 39, 216, 196, 218, 228, 203, 220, 223, 204,
        197, 198, 229, 217, 214, 206, 214, 192, 222, 247, 209, 218, 219, 209, 207, 216, 225, 199, 209, 197, 195, 196, 224, 208, 242, 255, 196, 232, 250, 234, 255,
        249, 212, 230, 242, 242, 239, 232, 234, 204, 244, 232, 236, 248, 242, 243, 249, 249, 219, 240, 255, 255, 218, 254, 247, 240, 132, 152, 141, 171, 155, 155,
        152, 130, 140, 183, 133, 153, 146, 169, 129, 146, 172, 158, 138, 138, 151, 144, 146, 188, 132, 146, 153, 157, 151, 149, 152, 144, 131, 168, 167, 167, 156,
        166, 174, 175, 173, 173, 130, 180, 178, 179, 171, 171, 147, 184, 183, 183, 239, 233, 164, 236, 228, 129, 185, 179, 180, 184, 186, 151, 95, 95, 92, 70, 64,
        102, 79, 66, 76, 16, 18, 89, 21, 21, 118, 76, 88, 89, 87, 87, 124, 74, 72, 73, 93, 93, 126, 80, 91, 82, 27, 124, 68, 72, 73, 77, 32, 66, 105, 121, 99, 111,
        80, 115, 105, 41, 84, 105, 111, 124, 113, 119, 109, 49, 83, 107, 119, 97, 102, 120, 115, 96, 47, 118, 5, 6, 24, 6, 0, 10, 2, 25, 77, 22, 9, 78, 9, 17, 1,
        23, 12, 18, 29, 14, 9, 22, 18, 25, 29, 4, 94, 9, 23, 26, 24, 14, 122, 54, 102, 50, 127, 50, 98, 54, 112, 62, 1, 52, 50, 40, 41, 36, 46, 50, 59, 12, 46, 59,
        61, 41, 55, 32, 19, 57, 51, 52, 63, 60, 196, 204, 237, 199, 207, 205, 192, 200, 198, 245, 197, 211, 213, 206, 203, 203, 251, 200, 203, 220, 211, 221, 208,
        196, 241, 220, 192, 200, 196, 222, 211, 221, 254, 222, 248, 237, 239, 251, 233, 254, 193, 235, 229, 226, 237, 202, 225, 246, 233, 250, 255, 252, 202, 250,
        228, 233, 199, 227, 244, 240, 226, 242, 199, 225, 139, 159, 157, 154, 167, 140, 131, 131, 183, 147, 132, 128, 146, 130, 183, 145, 155, 143, 141, 138, 183,
        156, 147, 147, 164, 154, 131, 152, 148, 158, 152, 156, 190, 178, 129, 186, 130, 166, 175, 168, 172, 176, 165, 132, 190, 183, 173, 183, 191, 191, 145, 170,
        142, 179, 169, 186, 187, 189, 145, 178, 162, 190, 162, 180, 94, 78, 76, 101, 71, 76, 73, 67, 81, 70, 101, 89, 86, 78, 86, 68, 78, 82, 87, 87, 122, 94, 72,
        88, 126, 90, 83, 84, 88, 68, 81, 102, 126, 106, 124, 124, 125, 91, 105, 117, 118, 64, 104, 100, 101, 108, 66, 106, 104, 78, 104, 125, 127, 107, 121, 110,
        80, 102, 100, 101, 121, 121, 81, 123, 11, 9, 4, 12, 10, 60, 4, 2, 21, 32, 8, 4, 5, 12, 34, 10, 8, 46, 8, 29, 31, 11, 25, 14, 48, 6, 4, 5, 25, 25, 48, 26,
        61, 37, 36, 38, 47, 43, 25, 61, 38, 34, 52, 36, 53, 5, 49, 49, 46, 52, 54, 28, 48, 62, 62, 49, 55, 55, 2, 52, 58, 50, 53, 38, 207, 229, 199, 221, 203, 220,
        225, 200, 209, 208, 193, 198, 195, 243, 193, 221, 206, 233, 221, 213, 219, 222, 207, 216, 252, 220, 196, 212, 197, 226, 198, 220 };

    /// <summary>
    /// The array has one slot per accessor, indexes 0 to 32. A null slot means that string has not
    /// been decoded yet, so adding an accessor also means growing this array.
    /// </summary>
    internal static string[] CachedStrings = new string[33];

    /// <summary>
    /// The runtime runs this once, before the class is first used. The decoded bytes therefore
    /// replace the stored ones for all later reads, including any outside code that reads
    /// EncodedBytes directly.
    /// </summary>
    static StringTable()
    {
        for (int position = 0; position < EncodedBytes.Length; position++)
        {
            // Each byte is XORed with the low 8 bits of its own index and with 170. For example,
            // at position 300 the low byte of the index is 44, so the stored byte is XORed with 44
            // and then 170. Applying the same step twice would restore the original bytes, so it
            // must run exactly once.
            EncodedBytes[position] = (byte)(EncodedBytes[position] ^ position ^ 170);
        }
    }

    /// <summary>
    /// Every accessor shares this helper: it decodes one slice, fills the cache slot for its index
    /// and returns the string. An offset plus length that runs past the end of the array makes
    /// GetString throw an ArgumentException.
    /// </summary>
    private static string Decode(int index, int offset, int length)
    {
        string value = Encoding.UTF8.GetString(EncodedBytes, offset, length);
        // Once this is stored, later calls to the same accessor skip decoding because of the
        // null-coalescing check.
        CachedStrings[index] = value;
        return value;
    }

    public static string GetString0()
    {
        // This is the first slice, bytes 0 to 15. Each accessor's offset equals the previous
        // accessor's offset plus its length, so here 0 + 16 gives 16 for the next one.
        return CachedStrings[0] ?? Decode(0, 0, 16);
    }

    public static string GetString1()
    {
        // This reads the 41 bytes from 16 to 56, which end where GetString2's slice begins at 57.
        return CachedStrings[1] ?? Decode(1, 16, 41);
    }

    public static string GetString2()
    {
        return CachedStrings[2] ?? Decode(2, 57, 35);
    }

    public static string GetString3()
    {
        return CachedStrings[3] ?? Decode(3, 92, 23);
    }

    public static string GetString4()
    {
        return CachedStrings[4] ?? Decode(4, 115, 33);
    }

    public static string GetString5()
    {
        return CachedStrings[5] ?? Decode(5, 148, 33);
    }

    public static string GetString6()
    {
        return CachedStrings[6] ?? Decode(6, 181, 31);
    }

    public static string GetString7()
    {
        return CachedStrings[7] ?? Decode(7, 212, 27);
    }

    public static string GetString8()
    {
        return CachedStrings[8] ?? Decode(8, 239, 27);
    }

    public static string GetString9()
    {
        return CachedStrings[9] ?? Decode(9, 266, 24);
    }

    public static string GetString10()
    {
        return CachedStrings[10] ?? Decode(10, 290, 26);
    }

    public static string GetString11()
    {
        return CachedStrings[11] ?? Decode(11, 316, 17);
    }

    public static string GetString12()
    {
        return CachedStrings[12] ?? Decode(12, 333, 23);
    }

    public static string GetString13()
    {
        return CachedStrings[13] ?? Decode(13, 356, 21);
    }

    public static string GetString14()
    {
        return CachedStrings[14] ?? Decode(14, 377, 21);
    }

    public static string GetString15()
    {
        return CachedStrings[15] ?? Decode(15, 398, 16);
    }

    public static string GetString16()
    {
        // At 65 bytes this is the longest slice, covering offsets 414 to 478.
        return CachedStrings[16] ?? Decode(16, 414, 65);
    }

    public static string GetString17()
    {
        return CachedStrings[17] ?? Decode(17, 479, 11);
    }

    public static string GetString18()
    {
        return CachedStrings[18] ?? Decode(18, 490, 31);
    }

    public static string GetString19()
    {
        // At 7 bytes this is the shortest slice, covering offsets 521 to 527.
        return CachedStrings[19] ?? Decode(19, 521, 7);
    }

    public static string GetString20()
    {
        return CachedStrings[20] ?? Decode(20, 528, 17);
    }

    public static string GetString21()
    {
        return CachedStrings[21] ?? Decode(21, 545, 23);
    }

    public static string GetString22()
    {
        return CachedStrings[22] ?? Decode(22, 568, 16);
    }

    public static string GetString23()
    {
        return CachedStrings[23] ?? Decode(23, 584, 26);
    }

    public static string GetString24()
    {
        // This covers offsets 610 to 625 and directly follows GetString23's 26 bytes, which start
        // at 584.
        return CachedStrings[24] ?? Decode(24, 610, 16);
    }

    public static string GetString25()
    {
        return CachedStrings[25] ?? Decode(25, 626, 17);
    }

    public static string GetString26()
    {
        return CachedStrings[26] ?? Decode(26, 643, 21);
    }

    public static string GetString27()
    {
        return CachedStrings[27] ?? Decode(27, 664, 17);
    }

    public static string GetString28()
    {
        return CachedStrings[28] ?? Decode(28, 681, 28);
    }

    public static string GetString29()
    {
        return CachedStrings[29] ?? Decode(29, 709, 25);
    }

    public static string GetString30()
    {
        return CachedStrings[30] ?? Decode(30, 734, 28);
    }

    public static string GetString31()
    {
        return CachedStrings[31] ?? Decode(31, 762, 23);
    }

    public static string GetString32()
    {
        // This is the last slice, 15 bytes from 785 to 799. It depends on the array holding at
        // least 800 bytes.
        return CachedStrings[32] ?? Decode(32, 785, 15);
    }
}
