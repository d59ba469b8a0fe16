/*
 * Holds 151 fixed strings packed into one byte buffer and hands each one out through its own
 * static accessor. The static constructor allocates the cache and unmasks the whole buffer in
 * place with a position-based XOR, so by the time any accessor runs, the buffer holds plain UTF-8.
 * Each accessor checks its own cache slot. On a miss it calls Load with a fixed offset and byte
 * length, and Load decodes that slice and fills the slot, so later calls return the stored string.
 * The accessors share only the two static arrays, and the slices they name lie end to end from
 * offset 0 up to 2217.
 */
namespace App.Extrusion.Strings {
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Auto layout lets the runtime order the fields, so nothing may rely on the in-memory layout
    /// of this class, for example when marshalling it.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
    internal class StringTable {
        /// <summary>
        /// The static constructor decodes this buffer in place before any accessor can run. From
        /// then on it holds plain UTF-8 bytes and is only read.
        /// </summary>
        internal static byte[] EncodedBytes;
        /// <summary>
        /// Has one slot per accessor, indices 0 to 150. A null slot means that entry has not been
        /// decoded yet.
        /// </summary>
        internal static string[] StringCache;

        /// <summary>
        /// Decodes one slice and stores it in the cache slot for that index. Offset plus length
        /// must stay within the buffer, or GetString throws ArgumentOutOfRangeException. Each slice
        /// must also end on a UTF-8 character boundary, or the split character comes back as a
        /// replacement character.
        /// </summary>
        private static string Load(int index, int offset, int length) {
            // The slice is read after the XOR pass, so this is a plain UTF-8 decode with no
            // further key.
            string text = Encoding.UTF8.GetString(EncodedBytes, offset, length);
            // There is no lock. If two threads miss the cache at the same moment, both decode the
            // same bytes and one store overwrites the other with an equal string, so callers only
            // lose a little duplicated work.
            StringCache[index] = text;
            // The local is returned rather than the slot being read again, so this caller gets the
            // string it decoded even if another thread has just stored its own equal copy in the
            // same slot.
            return text;
        }

        /// <summary>
        /// This runs once per AppDomain, before the first access to any member. That order is what
        /// guarantees Load never sees bytes that are still encoded.
        /// </summary>
        static StringTable() {
            // The size 0x97 (151) must be greater than the highest index any accessor uses, which
            // is 150. Adding an accessor means growing this array too.
            StringCache = new string[0x97];
            // The literal holds each entry masked, not as readable UTF-8. To change an entry, each
            // new UTF-8 byte must be XORed with (byte)position and 170 for the position it will
            // sit at. If the entry's length changes, every offset in the accessors after it must
            // shift by the same amount.
            EncodedBytes = new byte[] { 
                249, 223, 201, 203, 222, 221, 195, 203, 203, 207, 147, 197, 214, 213, 251, 214, 206, 218, 218, 153, 
                242, 133, 250, 140, 213, 214, 196, 227, 211, 209, 209, 199, 239, 229, 235, 236, 253, 234, 182, 209, 
                221, 244, 239, 243, 237, 219, 179, 177, 198, 232, 196, 170, 218, 192, 202, 172, 167, 207, 196, 210, 
                165, 211, 196, 231, 133, 147, 145, 170, 129, 129, 152, 159, 141, 143, 140, 132, 148, 187, 171, 149, 
                159, 137, 153, 141, 151, 144, 146, 142, 174, 190, 149, 133, 151, 155, 152, 167, 165, 175, 152, 187, 
                161, 183, 181, 130, 178, 166, 178, 160, 178, 174, 171, 171, 244, 184, 171, 172, 176, 171, 185, 175, 
                182, 161, 19, 109, 181, 188, 177, 187, 79, 83, 75, 69, 91, 75, 73, 73, 125, 102, 82, 83, 
                73, 85, 4, 74, 89, 88, 77, 75, 76, 90, 88, 29, 86, 70, 66, 88, 88, 80, 20, 71, 
                111, 106, 108, 96, 96, 104, 44, 108, 34, 113, 101, 103, 99, 117, 97, 107, 121, 126, 69, 66, 
                66, 66, 64, 70, 126, 119, 79, 125, 117, 100, 75, 122, 24, 2, 15, 0, 0, 48, 20, 50, 
                14, 0, 19, 62, 9, 21, 13, 2, 19, 21, 39, 0, 33, 19, 31, 14, 45, 28, 2, 24, 
                17, 30, 26, 42, 48, 20, 36, 42, 61, 16, 40, 36, 48, 59, 31, 57, 25, 43, 39, 54, 
                5, 63, 49, 43, 38, 0, 37, 2, 62, 48, 35, 14, 50, 62, 38, 45, 245, 241, 247, 197, 
                205, 220, 243, 201, 203, 209, 217, 254, 222, 248, 200, 198, 201, 228, 220, 208, 204, 198, 227, 196, 
                237, 223, 211, 194, 233, 211, 221, 199, 243, 212, 210, 214, 236, 224, 235, 232, 236, 220, 242, 224, 
                226, 238, 241, 246, 197, 249, 247, 254, 251, 241, 195, 94, 36, 245, 246, 255, 227, 249, 243, 230, 
                157, 130, 134, 130, 139, 131, 179, 158, 150, 130, 146, 149, 185, 133, 139, 130, 159, 149, 167, 58, 
                72, 153, 154, 147, 135, 157, 151, 130, 129, 158, 154, 158, 175, 167, 151, 172, 160, 171, 169, 146, 
                160, 172, 167, 164, 168, 152, 182, 170, 174, 186, 172, 176, 177, 177, 131, 159, 183, 186, 189, 241, 
                130, 165, 189, 184, 71, 78, 70, 9, 71, 92, 88, 13, 71, 74, 78, 1, 96, 66, 76, 73, 
                95, 73, 24, 88, 75, 89, 91, 88, 70, 65, 85, 69, 83, 89, 71, 65, 107, 121, 124, 86, 
                105, 106, 100, 127, 119, 109, 103, 114, 89, 112, 109, 107, 113, 126, 116, 70, 109, 107, 125, 111, 
                102, 76, 116, 99, 115, 127, 75, 98, 3, 5, 3, 12, 2, 48, 9, 3, 6, 60, 7, 4, 
                14, 21, 17, 11, 29, 8, 39, 14, 23, 17, 23, 24, 30, 44, 21, 31, 18, 40, 16, 7, 
                47, 35, 23, 62, 39, 33, 39, 40, 46, 28, 37, 47, 34, 24, 50, 32, 40, 55, 155, 253, 
                48, 56, 57, 47, 39, 61, 55, 14, 37, 35, 53, 39, 222, 244, 222, 204, 220, 195, 111, 9, 
                204, 196, 197, 211, 211, 201, 195, 250, 251, 206, 203, 203, 215, 220, 212, 201, 199, 221, 215, 145, 
                195, 217, 208, 149, 203, 229, 238, 232, 224, 232, 255, 255, 235, 224, 232, 245, 243, 233, 227, 165, 
                254, 254, 235, 185, 206, 249, 253, 249, 247, 224, 176, 245, 85, 43, 230, 243, 143, 133, 200, 135, 
                135, 140, 132, 153, 194, 136, 143, 141, 143, 137, 129, 132, 136, 219, 139, 156, 151, 145, 221, 173, 
                148, 146, 148, 209, 158, 150, 128, 213, 175, 162, 166, 233, 139, 163, 169, 160, 167, 173, 180, 225, 
                171, 174, 176, 229, 150, 24, 124, 183, 185, 186, 252, 237, 141, 181, 185, 189, 179, 136, 164, 180, 
                94, 67, 119, 115, 91, 92, 79, 69, 76, 74, 84, 85, 73, 87, 80, 76, 87, 82, 93, 75, 
                75, 81, 91, 73, 87, 64, 68, 65, 87, 69, 85, 88, 75, 121, 97, 104, 98, 127, 126, 98, 
                122, 122, 95, 114, 114, 102, 102, 104, 127, 111, 121, 117, 65, 109, 115, 121, 77, 124, 126, 78, 
                102, 118, 96, 125, 53, 14, 16, 29, 11, 29, 2, 12, 14, 60, 15, 17, 3, 21, 5, 17, 
                19, 20, 22, 38, 23, 27, 30, 18, 21, 22, 30, 46, 4, 22, 16, 28, 63, 56, 42, 38, 
                41, 42, 34, 18, 129, 245, 38, 39, 40, 50, 42, 34, 41, 44, 49, 55, 53, 58, 48, 2, 
                33, 39, 49, 35, 34, 53, 59, 50, 207, 197, 247, 106, 24, 201, 202, 195, 215, 205, 199, 210, 
                209, 206, 202, 206, 223, 215, 231, 220, 208, 219, 217, 209, 209, 192, 239, 222, 196, 222, 211, 220, 
                228, 212, 240, 229, 237, 252, 211, 226, 240, 234, 231, 232, 232, 216, 253, 233, 249, 232, 199, 246, 
                236, 246, 251, 244, 252, 204, 234, 253, 245, 228, 203, 241, 131, 153, 144, 182, 150, 131, 143, 158, 
                189, 135, 137, 147, 158, 184, 157, 137, 153, 136, 167, 157, 151, 141, 132, 162, 168, 159, 147, 130, 
                169, 147, 157, 135, 179, 148, 176, 165, 173, 188, 147, 169, 171, 177, 185, 158, 191, 171, 167, 182, 
                133, 191, 177, 171, 167, 128, 134, 191, 189, 180, 181, 191, 137, 165, 187, 161, 75, 95, 65, 70, 
                64, 73, 69, 65, 71, 124, 80, 64, 82, 79, 118, 74, 94, 107, 74, 86, 88, 86, 80, 88, 
                110, 0, 116, 97, 100, 104, 103, 65, 107, 105, 106, 102, 105, 106, 98, 82, 97, 102, 110, 117, 
                99, 117, 91, 125, 120, 116, 127, 124, 112, 64, 127, 120, 124, 103, 117, 99, 73, 110, 118, 122, 
                13, 14, 6, 54, 13, 10, 2, 25, 7, 17, 63, 27, 4, 8, 3, 0, 20, 36, 21, 16, 
                10, 11, 25, 19, 45, 1, 17, 21, 31, 2, 7, 18, 47, 35, 58, 60, 32, 40, 63, 58, 
                43, 45, 43, 36, 42, 24, 55, 49, 59, 41, 44, 62, 59, 55, 46, 40, 60, 52, 35, 38, 
                63, 57, 63, 48, 198, 244, 205, 199, 202, 202, 222, 194, 214, 194, 212, 200, 201, 201, 215, 210, 
                211, 213, 211, 220, 210, 224, 207, 201, 211, 193, 196, 195, 217, 195, 213, 193, 227, 228, 230, 250, 
                249, 230, 226, 230, 231, 239, 223, 228, 232, 227, 225, 211, 255, 233, 235, 250, 246, 237, 253, 232, 
                240, 230, 254, 246, 209, 242, 227, 252, 132, 143, 141, 205, 170, 157, 133, 129, 142, 166, 132, 134, 
                131, 140, 129, 140, 148, 158, 159, 156, 152, 158, 143, 137, 166, 154, 149, 151, 147, 144, 145, 147, 
                171, 184, 188, 141, 187, 189, 175, 165, 175, 166, 179, 178, 163, 181, 163, 160, 169, 190, 182, 178, 
                170, 184, 185, 174, 183, 189, 187, 165, 187, 190, 160, 179, 75, 88, 77, 72, 106, 70, 77, 64, 
                71, 87, 69, 83, 101, 72, 81, 75, 78, 94, 74, 74, 87, 81, 87, 121, 91, 82, 93, 84, 
                66, 82, 70, 103, 111, 104, 109, 122, 125, 75, 105, 125, 118, 107, 66, 74, 69, 104, 106, 118, 
                110, 105, 109, 122, 106, 118, 115, 115, 83, 125, 119, 125, 115, 84, 124, 116, 7, 13, 13, 27, 
                42, 10, 28, 25, 10, 32, 8, 0, 11, 1, 1, 23, 59, 21, 31, 21, 27, 55, 19, 17, 
                23, 48, 31, 4, 24, 3, 60, 26, 56, 34, 50, 38, 32, 59, 45, 33, 10, 44, 44, 36, 
                5, 40, 49, 43, 46, 13, 61, 43, 42, 54, 63, 60, 62, 16, 57, 35, 53, 59, 49, 38, 
                233, 196, 221, 199, 218, 230, 200, 200, 204, 215, 201, 194, 199, 203, 236, 202, 200, 210, 194, 214, 
                208, 203, 221, 209, 246, 218, 195, 197, 215, 217, 215, 208, 249, 194, 236, 236, 224, 251, 229, 238, 
                227, 239, 214, 228, 244, 243, 237, 230, 251, 247, 220, 240, 237, 235, 253, 243, 241, 246, 227, 223, 
                222, 217, 194, 221, 133, 135, 141, 173, 135, 156, 152, 140, 140, 128, 133, 169, 174, 136, 136, 128, 
                190, 146, 139, 141, 159, 145, 159, 152, 164, 161, 159, 133, 151, 131, 145, 166, 166, 164, 188, 129, 
                161, 163, 169, 130, 178, 166, 174, 168, 168, 160, 133, 171, 189, 183, 189, 152, 166, 182, 175, 142, 
                162, 178, 179, 184, 184, 176, 135, 161, 75, 89, 92, 104, 64, 72, 64, 72, 114, 74, 84, 66, 
                78, 100, 77, 87, 89, 87, 93, 125, 87, 94, 81, 88, 70, 86, 66, 126, 80, 81, 71, 80, 
                126, 83, 71, 111, 104, 124, 105, 121, 91, 39, 65, 115, 116, 102, 106, 98, 127, 118, 125, 119, 
                106, 115, 117, 115, 119, 114, 98, 100, 123, 123, 117, 96, 12, 14, 6, 13, 20, 6, 30, 6, 
                23, 15, 1, 19, 16, 2, 22, 22, 31, 15, 2, 13, 90, 50, 19, 25, 23, 41, 21, 31, 
                2, 5, 1, 24, 106, 7, 39, 42, 38, 61, 45, 62, 54, 38, 50, 0, 40, 36, 44, 42, 
                40, 11, 52, 56, 42, 58, 20, 50, 62, 54, 0, 48, 34, 35, 49, 39, 196, 251, 199, 218, 
                199, 219, 197, 194, 204, 238, 201, 213, 210, 194, 132, 192, 200, 200, 204, 220, 158, 253, 211, 213, 
                192, 198, 222, 214, 229, 219, 219, 193, 194, 228, 228, 236, 204, 238, 226, 236, 236, 226, 211, 237, 
                233, 243, 160, 195, 255, 232, 236, 210, 242, 192, 207, 254, 250, 225, 241, 228, 244, 242, 176, 214, 
                133, 133, 142, 128, 137, 161, 141, 128, 135, 199, 162, 147, 135, 132, 143, 128, 142, 175, 129, 137, 
                155, 189, 147, 143, 151, 187, 159, 157, 147, 180, 155, 128, 164, 191, 155, 170, 166, 189, 173, 184, 
                160, 166, 174, 138, 170, 162, 169, 168, 182, 24, 124, 183, 185, 186, 248, 159, 189, 161, 181, 185, 
                185, 187, 177, 129, 83, 91, 77, 13, 104, 74, 95, 89, 105, 79, 127, 108, 83, 83, 80, 64, 
                72, 10, 28, 127, 91, 76, 72, 118, 94, 108, 125, 68, 66, 67, 81, 71, 56, 47, 78, 108, 
                125, 123, 71, 97, 93, 78, 117, 117, 114, 98, 118, 81, 117, 107, 41, 61, 88, 122, 111, 105, 
                89, 127, 79, 92, 99, 99, 96, 112, 24, 63, 7, 25, 92, 42, 5, 3, 17, 23, 5, 2, 
                13, 19, 13, 0, 28, 30, 58, 28, 24, 26, 15, 9, 27, 20, 5, 31, 17, 4, 28, 182, 
                252, 35, 45, 11, 43, 41, 41, 62, 54, 42, 39, 52, 40, 32, 55, 49, 51, 62, 62, 60, 
                31, 49, 63, 53, 61, 33, 0, 61, 55, 35, 49, 1, 194, 194, 203, 194, 192, 202, 223, 222, 
                238, 232, 243, 254, 234, 206, 202, 250, 246, 240, 235, 230, 235, 210, 208, 226, 226, 220, 220, 208, 
                196, 210, 148, 231, 239, 226, 224, 236, 209, 190, 192, 198, 209, 220, 246, 228, 244, 244, 225, 241, 
                224, 239, 199, 183, 182, 188, 173, 177, 185, 191, 187, 184, 190, 180, 165, 185, 198, 192, 193, 165, 
                165, 188, 179, 221, 174, 160, 179, 190, 214, 171, 175, 182, 165, 202, 180, 186, 173, 160, 205, 181, 
                147, 157, 148, 157, 151, 130, 146, 157, 171, 165, 172, 165, 175, 186, 170, 146, 170, 172, 165, 169, 
                163, 175, 165, 171, 190, 183, 185, 172, 184, 128, 175, 184, 187, 167, 188, 184, 181, 191, 177, 138, 
                92, 78, 90, 90, 77, 71, 69, 72, 64, 86, 78, 70, 78, 70, 74, 65, 72, 90, 81, 85, 
                97, 94, 82, 78, 81, 86, 67, 69, 89, 69, 107, 92, 110, 99, 105, 103, 106, 125, 109, 100, 
                110, 92, 114, 100, 96, 98, 118, 96, 116, 120, 125, 70, 119, 123, 111, 105, 115, 97, 100, 78, 
                102, 120, 125, 123, 30, 52, 16, 26, 26, 14, 30, 25, 61, 19, 15, 8, 8, 19, 59, 28, 
                9, 15, 25, 11, 10, 32, 12, 18, 27, 29, 4, 46, 12, 18, 26, 17, 21, 59, 39, 32, 
                32, 59, 19, 53, 39, 45, 36, 30, 54, 40, 45, 43, 46, 4, 33, 60, 48, 59, 3, 45, 
                61, 58, 62, 37, 9, 45, 61, 59, 222, 206, 218, 196, 203, 203, 197, 204, 214, 198, 255, 209, 
                201, 206, 202, 209, 139, 228, 192, 208, 208, 203, 217, 207, 223, 214, 212, 216, 215, 195, 209, 234, 
                250, 228, 225, 231, 250, 190, 211, 244, 235, 237, 244, 228, 244, 234, 225, 225, 243, 250, 236, 252, 
                193, 239, 243, 244, 252, 231, 161, 206, 236, 254, 250, 225, 143, 153, 133, 140, 138, 134, 141, 153, 
                135, 188, 144, 142, 143, 137, 144, 215, 165, 131, 145, 151, 138, 154, 142, 144, 151, 151, 153, 144, 
                130, 146, 171, 133, 165, 162, 166, 189, 252, 144, 181, 164, 172, 183, 165, 179, 171, 162, 160, 172, 
                187, 175, 189, 134, 174, 176, 181, 179, 166, 225, 143, 171, 190, 182, 186, 177, 70, 74, 93, 79, 
                113, 93, 67, 89, 67, 87, 73, 78, 72, 79, 69, 75, 94, 87, 89, 76, 88, 96, 93, 69, 
                91, 82, 92, 84, 105, 65, 81, 71, 121, 104, 96, 96, 107, 109, 121, 99, 101 }
// The slices run back to back. The last one starts at 2189 and is 28 bytes long, so the buffer
// must hold at least 2217 bytes.
;
            // The pass covers the whole buffer once. It must not run again, because XOR with the
            // same key would undo it.
            for (int i = 0; i < EncodedBytes.Length; i++) {
                // The key for each byte is the low 8 bits of its position XORed with 170, so the
                // key repeats every 256 bytes. For example, at position 300 the cast gives 300 -
                // 256 = 44, so that byte is XORed with 44 and then with 170. Moving or inserting
                // bytes changes their position, which changes their key.
                EncodedBytes[i] = (byte) (EncodedBytes[i] ^ ((byte) i) ^ 170);
            }
        }

        /// <summary>
        /// The length is zero, so no bytes are decoded. The result is still stored, and later calls
        /// return it from the cache.
        /// </summary>
        public static string Text0() {
            // Because the length is zero, this slice shares offset 0 with Text1 without
            // overlapping it. Encoding.UTF8.GetString accepts a zero count at index 0 for any
            // buffer, even an empty one.
            return (StringCache[0] ?? Load(0, 0, 0));
        }

        /// <summary>
        /// This slice covers bytes 0 to 9. The next entry starts right after it, at 10.
        /// </summary>
        public static string Text1() {
            // Ten bytes give at most ten characters. A UTF-8 character takes one to four bytes, so
            // the decoded string can be shorter than the byte count.
            return (StringCache[1] ?? Load(1, 0, 10));
        }

        /// <summary>
        /// The slot this accessor reads and the index it passes to Load must be the same number.
        /// Otherwise the decoded text would be cached under another accessor's slot, and this
        /// accessor would decode again on every call.
        /// </summary>
        public static string Text2() {
            // The offset is 10, which is the previous offset 0 plus the previous length 10. Every
            // later entry follows the same rule: offset equals the previous offset plus the
            // previous length.
            return (StringCache[2] ?? Load(2, 10, 9));
        }

        public static string Text3() {
            // 0x13 is 19, which is 10 + 9 from the entry before.
            return (StringCache[3] ?? Load(3, 0x13, 3));
        }

        public static string Text4() {
            // 0x16 is 22, which is 19 + 3 from Text3. The two bytes end just before 0x18 = 24,
            // where Text5 begins.
            return (StringCache[4] ?? Load(4, 0x16, 2));
        }

        public static string Text5() {
            // Thirteen bytes from 24 run through 36, so this slice ends right where Text6 starts,
            // at 0x25 = 37.
            return (StringCache[5] ?? Load(5, 0x18, 13));
        }

        public static string Text6() {
            // 0x25 + 0x4e = 37 + 78 = 115 = 0x73, which is where the next entry starts.
            return (StringCache[6] ?? Load(6, 0x25, 0x4e));
        }

        public static string Text7() {
            // 0x73 is 115, which is Text6's 37 + 78. With 13 bytes this slice ends at 128 = 0x80,
            // which is Text8's offset.
            return (StringCache[7] ?? Load(7, 0x73, 13));
        }

        public static string Text8() {
            // 0x80 + 9 = 128 + 9 = 137 = 0x89, which is where Text9 starts.
            return (StringCache[8] ?? Load(8, 0x80, 9));
        }

        public static string Text9() {
            // 0x29 is 41 bytes, running from 137 through 177, and the next slice begins at 0xb2 =
            // 178. The length counts bytes, so any multibyte character inside the slice makes the
            // string shorter than 41 characters.
            return (StringCache[9] ?? Load(9, 0x89, 0x29));
        }

        public static string Text10() {
            // Two bytes, at 178 and 179. Text11's decimal offset 180 picks up right after them.
            return (StringCache[10] ?? Load(10, 0xb2, 2));
        }

        public static string Text11() {
            // The offset is written in decimal here. 180 equals 0xb2 + 2, which follows on from
            // the entry before.
            return (StringCache[11] ?? Load(11, 180, 4));
        }

        public static string Text12() {
            // 0xb8 is 184, which is 180 + 4 after Text11. Three bytes take it to 187 = 0xbb.
            return (StringCache[12] ?? Load(12, 0xb8, 3));
        }

        public static string Text13() {
            // 0xbb + 13 = 187 + 13 = 200, which Text14 writes in decimal.
            return (StringCache[13] ?? Load(13, 0xbb, 13));
        }

        public static string Text14() {
            // 200 + 13 = 213 = 0xd5, which is Text15's offset. Text13 through Text15 each take 13
            // bytes.
            return (StringCache[14] ?? Load(14, 200, 13));
        }

        public static string Text15() {
            // 0xd5 + 13 = 213 + 13 = 226 = 0xe2, where Text16's run of 11-byte slices begins.
            return (StringCache[15] ?? Load(15, 0xd5, 13));
        }

        public static string Text16() {
            // From index 16 on, the cache slot is written in hex. The slot still equals the
            // accessor's number, so 0x10 is 16.
            return (StringCache[0x10] ?? Load(0x10, 0xe2, 11));
        }

        public static string Text17() {
            // 0xed is 237 = 226 + 11. Text16 to Text21 all take 11 bytes, so their offsets step by
            // 11: 226, 237, 248, 259, 270 and 281.
            return (StringCache[0x11] ?? Load(0x11, 0xed, 11));
        }

        public static string Text18() {
            // 0xf8 = 248, and 248 + 11 = 259 = 0x103.
            return (StringCache[0x12] ?? Load(0x12, 0xf8, 11));
        }

        public static string Text19() {
            // 0x103 is past 255, so the low byte of the unmasking key has wrapped here. The byte
            // at 259 was XORed with (byte)259 = 3 and then with 170.
            return (StringCache[0x13] ?? Load(0x13, 0x103, 11));
        }

        public static string Text20() {
            // 270 equals 0x103 + 11 = 259 + 11.
            return (StringCache[20] ?? Load(20, 270, 11));
        }

        public static string Text21() {
            // 0x119 is 281 = 270 + 11, the last of the 11-byte run. It ends at 292 = 0x124.
            return (StringCache[0x15] ?? Load(0x15, 0x119, 11));
        }

        public static string Text22() {
            // 0x124 + 13 = 292 + 13 = 305 = 0x131, which is Text23's offset.
            return (StringCache[0x16] ?? Load(0x16, 0x124, 13));
        }

        public static string Text23() {
            // 0x131 + 0x1c = 305 + 28 = 333 = 0x14d, the next offset.
            return (StringCache[0x17] ?? Load(0x17, 0x131, 0x1c));
        }

        public static string Text24() {
            // 0x1b is 27 bytes from 333, ending at 360 = 0x168, where Text25 starts.
            return (StringCache[0x18] ?? Load(0x18, 0x14d, 0x1b));
        }

        public static string Text25() {
            // 360 + 15 = 375 = 0x177, which is Text26's offset.
            return (StringCache[0x19] ?? Load(0x19, 0x168, 15));
        }

        public static string Text26() {
            // 0x27 is 39 bytes, running from 375 to 413. The next slice starts at 0x19e = 414.
            return (StringCache[0x1a] ?? Load(0x1a, 0x177, 0x27));
        }

        public static string Text27() {
            // 0x16 is 22 bytes from 414, ending at 436 = 0x1b4.
            return (StringCache[0x1b] ?? Load(0x1b, 0x19e, 0x16));
        }

        public static string Text28() {
            // 0x12 is 18 bytes from 436, so Text29 starts at 454 = 0x1c6.
            return (StringCache[0x1c] ?? Load(0x1c, 0x1b4, 0x12));
        }

        public static string Text29() {
            // 454 + 20 = 474, the decimal offset that Codes passes for slot 30.
            return (StringCache[0x1d] ?? Load(0x1d, 0x1c6, 20));
        }

        /// <summary>
        /// This accessor uses cache slot 30, between Text29 and Text31. Its 16 bytes run from
        /// offset 474 to 489, and Text31 then starts at 490.
        /// </summary>
        public static string Codes() {
            // The slot and offset are both written in decimal here. 474 comes from Text29's 0x1c6
            // + 20 = 454 + 20, and 0x10 is 16 bytes.
            return (StringCache[30] ?? Load(30, 474, 0x10));
        }

        public static string Text31() {
            // 490 + 0x12 = 490 + 18 = 508, which is Text32's offset.
            return (StringCache[0x1f] ?? Load(0x1f, 490, 0x12));
        }

        public static string Text32() {
            // 508 + 20 = 528, which is Text33's offset.
            return (StringCache[0x20] ?? Load(0x20, 508, 20));
        }

        public static string Text33() {
            // 0x47 is 71 bytes, running from 528 to 598. The next entry starts at 0x257 = 599.
            return (StringCache[0x21] ?? Load(0x21, 528, 0x47));
        }

        public static string Text34() {
            // 0x21 is 33 bytes, running from 599 to 631. Text35 then takes the single byte at
            // 0x278 = 632.
            return (StringCache[0x22] ?? Load(0x22, 0x257, 0x21));
        }

        public static string Text35() {
            // This is a single byte, so it can only decode to a one-byte UTF-8 character.
            return (StringCache[0x23] ?? Load(0x23, 0x278, 1));
        }

        public static string Text36() {
            // 0x279 is 633 = 632 + 1, right after Text35's one byte. Ten bytes take it to 643 =
            // 0x283.
            return (StringCache[0x24] ?? Load(0x24, 0x279, 10));
        }

        public static string Text37() {
            // 643 + 20 = 663 = 0x297, which is Text38's offset.
            return (StringCache[0x25] ?? Load(0x25, 0x283, 20));
        }

        public static string Text38() {
            // 663 + 9 = 672 = 0x2a0, which is Text39's offset.
            return (StringCache[0x26] ?? Load(0x26, 0x297, 9));
        }

        public static string Text39() {
            // Five bytes from 672 end at 677 = 0x2a5.
            return (StringCache[0x27] ?? Load(0x27, 0x2a0, 5));
        }

        public static string Text40() {
            // The slot 40 is written in decimal while the offset stays in hex. 0x2a5 = 677, and
            // adding 10 gives 687 = 0x2af.
            return (StringCache[40] ?? Load(40, 0x2a5, 10));
        }

        public static string Text41() {
            // 0x27 = 39 bytes, running from 687 to 725, so Text42 starts at 0x2d6 = 726.
            return (StringCache[0x29] ?? Load(0x29, 0x2af, 0x27));
        }

        public static string Text42() {
            // 726 + 12 = 738 = 0x2e2.
            return (StringCache[0x2a] ?? Load(0x2a, 0x2d6, 12));
        }

        public static string Text43() {
            // 0x1b = 27 bytes from 738, ending at 765 = 0x2fd.
            return (StringCache[0x2b] ?? Load(0x2b, 0x2e2, 0x1b));
        }

        public static string Text44() {
            // 765 + 0x1a = 765 + 26 = 791 = 0x317, where three 12-byte slices begin.
            return (StringCache[0x2c] ?? Load(0x2c, 0x2fd, 0x1a));
        }

        public static string Text45() {
            // Text45 to Text47 each take 12 bytes, at 791, 803 and 815, and they end at 827 =
            // 0x33b.
            return (StringCache[0x2d] ?? Load(0x2d, 0x317, 12));
        }

        public static string Text46() {
            return (StringCache[0x2e] ?? Load(0x2e, 0x323, 12));
        }

        public static string Text47() {
            return (StringCache[0x2f] ?? Load(0x2f, 0x32f, 12));
        }

        public static string Text48() {
            // Text48 through Text53 take 10 bytes each, so their offsets step by 10 from 827 =
            // 0x33b up to 877 = 0x36d.
            return (StringCache[0x30] ?? Load(0x30, 0x33b, 10));
        }

        public static string Text49() {
            return (StringCache[0x31] ?? Load(0x31, 0x345, 10));
        }

        public static string Text50() {
            // The slot 50 is decimal. The offset 0x34f = 847 is 837 + 10.
            return (StringCache[50] ?? Load(50, 0x34f, 10));
        }

        public static string Text51() {
            return (StringCache[0x33] ?? Load(0x33, 0x359, 10));
        }

        public static string Text52() {
            return (StringCache[0x34] ?? Load(0x34, 0x363, 10));
        }

        public static string Text53() {
            return (StringCache[0x35] ?? Load(0x35, 0x36d, 10));
        }

        public static string Text54() {
            // 0x377 = 887 = 877 + 10. Fourteen bytes take it to 901 = 0x385.
            return (StringCache[0x36] ?? Load(0x36, 0x377, 14));
        }

        public static string Text55() {
            // 901 + 9 = 910, which Text56 gives in decimal.
            return (StringCache[0x37] ?? Load(0x37, 0x385, 9));
        }

        public static string Text56() {
            // From here on the offsets are written in decimal. 910 equals 0x385 + 9 = 901 + 9.
            return (StringCache[0x38] ?? Load(0x38, 910, 20));
        }

        public static string Text57() {
            // Text57 to Text59 take 14 bytes each, at 930, 944 and 958, and they end at 972.
            return (StringCache[0x39] ?? Load(0x39, 930, 14));
        }

        public static string Text58() {
            return (StringCache[0x3a] ?? Load(0x3a, 944, 14));
        }

        public static string Text59() {
            return (StringCache[0x3b] ?? Load(0x3b, 958, 14));
        }

        public static string Text60() {
            // 0x13 is 19 bytes from 972, giving 991 for Text61.
            return (StringCache[0x3c] ?? Load(0x3c, 972, 0x13));
        }

        public static string Text61() {
            // 991 + 20 = 1011.
            return (StringCache[0x3d] ?? Load(0x3d, 991, 20));
        }

        public static string Text62() {
            // 1011 + 19 = 1030, which is Text63's offset.
            return (StringCache[0x3e] ?? Load(0x3e, 1011, 0x13));
        }

        public static string Text63() {
            // 0x15 is 21 bytes, and 1030 + 21 = 1051.
            return (StringCache[0x3f] ?? Load(0x3f, 1030, 0x15));
        }

        public static string Text64() {
            // 1051 + 20 = 1071.
            return (StringCache[0x40] ?? Load(0x40, 1051, 20));
        }

        public static string Text65() {
            // 1071 + 13 = 1084.
            return (StringCache[0x41] ?? Load(0x41, 1071, 13));
        }

        public static string Text66() {
            // Seven bytes from 1084 run to 1090, and Text67 starts at 1091.
            return (StringCache[0x42] ?? Load(0x42, 1084, 7));
        }

        public static string Text67() {
            // 1091 + 10 = 1101.
            return (StringCache[0x43] ?? Load(0x43, 1091, 10));
        }

        public static string Text68() {
            // Five bytes from 1101 end at 1105, and Text69 picks up at 1106.
            return (StringCache[0x44] ?? Load(0x44, 1101, 5));
        }

        public static string Text69() {
            // 1106 + 11 = 1117.
            return (StringCache[0x45] ?? Load(0x45, 1106, 11));
        }

        public static string Text70() {
            // The slot 70 is decimal. 0x11 is 17 bytes, so 1117 + 17 = 1134.
            return (StringCache[70] ?? Load(70, 1117, 0x11));
        }

        public static string Text71() {
            // 1134 + 7 = 1141.
            return (StringCache[0x47] ?? Load(0x47, 1134, 7));
        }

        public static string Text72() {
            // 1141 + 14 = 1155.
            return (StringCache[0x48] ?? Load(0x48, 1141, 14));
        }

        public static string Text73() {
            // 1155 + 9 = 1164.
            return (StringCache[0x49] ?? Load(0x49, 1155, 9));
        }

        public static string Text74() {
            // 1164 + 0x13 = 1164 + 19 = 1183.
            return (StringCache[0x4a] ?? Load(0x4a, 1164, 0x13));
        }

        public static string Text75() {
            // 1183 + 13 = 1196.
            return (StringCache[0x4b] ?? Load(0x4b, 1183, 13));
        }

        public static string Text76() {
            // 0x11 = 17 bytes from 1196, reaching 1213.
            return (StringCache[0x4c] ?? Load(0x4c, 1196, 0x11));
        }

        public static string Text77() {
            // Text77 and Text78 take 12 bytes each, at 1213 and 1225, and they end at 1237.
            return (StringCache[0x4d] ?? Load(0x4d, 1213, 12));
        }

        public static string Text78() {
            return (StringCache[0x4e] ?? Load(0x4e, 1225, 12));
        }

        public static string Text79() {
            // 1237 + 19 = 1256, and Text80 writes its slot 80 in decimal.
            return (StringCache[0x4f] ?? Load(0x4f, 1237, 0x13));
        }

        public static string Text80() {
            return (StringCache[80] ?? Load(80, 1256, 0x11));
        }

        public static string Text81() {
            // 1273 + 12 = 1285.
            return (StringCache[0x51] ?? Load(0x51, 1273, 12));
        }

        public static string Text82() {
            // 0x1c is 28 bytes from 1285, ending at 1313.
            return (StringCache[0x52] ?? Load(0x52, 1285, 0x1c));
        }

        public static string Text83() {
            // 1313 + 0x1a = 1313 + 26 = 1339, where the two 2-byte slices start.
            return (StringCache[0x53] ?? Load(0x53, 1313, 0x1a));
        }

        public static string Text84() {
            // This entry and the next are two bytes each, at 1339 and 1341, and they sit next to
            // each other.
            return (StringCache[0x54] ?? Load(0x54, 1339, 2));
        }

        public static string Text85() {
            // 1341 + 2 = 1343, which is Text86's offset. Two bytes decode to two one-byte
            // characters or to a single two-byte one.
            return (StringCache[0x55] ?? Load(0x55, 1341, 2));
        }

        public static string Text86() {
            // Text86 and Text87 take 13 bytes each, at 1343 and 1356, and they end at 1369.
            return (StringCache[0x56] ?? Load(0x56, 1343, 13));
        }

        public static string Text87() {
            return (StringCache[0x57] ?? Load(0x57, 1356, 13));
        }

        public static string Text88() {
            // 1369 + 14 = 1383.
            return (StringCache[0x58] ?? Load(0x58, 1369, 14));
        }

        public static string Text89() {
            // 1383 + 12 = 1395.
            return (StringCache[0x59] ?? Load(0x59, 1383, 12));
        }

        public static string Text90() {
            // The slot 90 is decimal, and 1395 + 11 = 1406.
            return (StringCache[90] ?? Load(90, 1395, 11));
        }

        public static string Text91() {
            // 1406 + 10 = 1416.
            return (StringCache[0x5b] ?? Load(0x5b, 1406, 10));
        }

        public static string Text92() {
            // 0x13 = 19 bytes from 1416, reaching 1435.
            return (StringCache[0x5c] ?? Load(0x5c, 1416, 0x13));
        }

        public static string Text93() {
            // Text93 and Text94 take 7 bytes each, at 1435 and 1442, and they end at 1449.
            return (StringCache[0x5d] ?? Load(0x5d, 1435, 7));
        }

        public static string Text94() {
            return (StringCache[0x5e] ?? Load(0x5e, 1442, 7));
        }

        public static string Text95() {
            // 1449 + 12 = 1461.
            return (StringCache[0x5f] ?? Load(0x5f, 1449, 12));
        }

        public static string Text96() {
            // Six bytes from 1461 end at 1466, and Text97 starts at 1467.
            return (StringCache[0x60] ?? Load(0x60, 1461, 6));
        }

        public static string Text97() {
            // 1467 + 9 = 1476.
            return (StringCache[0x61] ?? Load(0x61, 1467, 9));
        }

        public static string Text98() {
            // Text98 and Text99 take 8 bytes each, at 1476 and 1484, and they end at 1492.
            return (StringCache[0x62] ?? Load(0x62, 1476, 8));
        }

        public static string Text99() {
            return (StringCache[0x63] ?? Load(0x63, 1484, 8));
        }

        public static string Text100() {
            // The slot 100 is decimal, and five bytes from 1492 reach 1497.
            return (StringCache[100] ?? Load(100, 1492, 5));
        }

        public static string Text101() {
            // 0x12 is 18 bytes from 1497, ending at 1515.
            return (StringCache[0x65] ?? Load(0x65, 1497, 0x12));
        }

        public static string Text102() {
            // Thirty bytes, written in decimal here, run from 1515 to 1544, and Text103 starts at
            // 1545.
            return (StringCache[0x66] ?? Load(0x66, 1515, 30));
        }

        public static string Text103() {
            // 1545 + 0x13 = 1545 + 19 = 1564.
            return (StringCache[0x67] ?? Load(0x67, 1545, 0x13));
        }

        public static string Text104() {
            // 1564 + 8 = 1572.
            return (StringCache[0x68] ?? Load(0x68, 1564, 8));
        }

        public static string Text105() {
            // 1572 + 10 = 1582.
            return (StringCache[0x69] ?? Load(0x69, 1572, 10));
        }

        public static string Text106() {
            // 0x10 is 16 bytes, and 1582 + 16 = 1598.
            return (StringCache[0x6a] ?? Load(0x6a, 1582, 0x10));
        }

        public static string Text107() {
            // 1598 + 11 = 1609.
            return (StringCache[0x6b] ?? Load(0x6b, 1598, 11));
        }

        public static string Text108() {
            // 1609 + 12 = 1621.
            return (StringCache[0x6c] ?? Load(0x6c, 1609, 12));
        }

        public static string Text109() {
            // 1621 + 13 = 1634.
            return (StringCache[0x6d] ?? Load(0x6d, 1621, 13));
        }

        public static string Text110() {
            // The slot 110 is decimal, and 1634 + 20 = 1654.
            return (StringCache[110] ?? Load(110, 1634, 20));
        }

        public static string Text111() {
            // 1654 + 13 = 1667.
            return (StringCache[0x6f] ?? Load(0x6f, 1654, 13));
        }

        public static string Text112() {
            // Text112 and Text113 take 15 bytes each, at 1667 and 1682, and they end at 1697.
            return (StringCache[0x70] ?? Load(0x70, 1667, 15));
        }

        public static string Text113() {
            return (StringCache[0x71] ?? Load(0x71, 1682, 15));
        }

        public static string Text114() {
            // Text114 and Text115 take 0x12 = 18 bytes each, at 1697 and 1715, and they end at
            // 1733.
            return (StringCache[0x72] ?? Load(0x72, 1697, 0x12));
        }

        public static string Text115() {
            return (StringCache[0x73] ?? Load(0x73, 1715, 0x12));
        }

        public static string Text116() {
            // 1733 + 13 = 1746.
            return (StringCache[0x74] ?? Load(0x74, 1733, 13));
        }

        public static string Text117() {
            // Text117 and Text118 take 0x11 = 17 bytes each, at 1746 and 1763, and they end at
            // 1780.
            return (StringCache[0x75] ?? Load(0x75, 1746, 0x11));
        }

        public static string Text118() {
            return (StringCache[0x76] ?? Load(0x76, 1763, 0x11));
        }

        public static string Text119() {
            // 1780 + 20 = 1800, and Text120 writes its slot 120 in decimal.
            return (StringCache[0x77] ?? Load(0x77, 1780, 20));
        }

        public static string Text120() {
            return (StringCache[120] ?? Load(120, 1800, 8));
        }

        public static string Text121() {
            // Text120 and Text121 take 8 bytes each, at 1800 and 1808, and they end at 1816.
            return (StringCache[0x79] ?? Load(0x79, 1808, 8));
        }

        public static string Text122() {
            // 1816 + 14 = 1830.
            return (StringCache[0x7a] ?? Load(0x7a, 1816, 14));
        }

        public static string Text123() {
            // 1830 + 13 = 1843, the single byte that Text124 reads.
            return (StringCache[0x7b] ?? Load(0x7b, 1830, 13));
        }

        public static string Text124() {
            // This is a single byte at 1843, so it decodes to at most one character.
            return (StringCache[0x7c] ?? Load(0x7c, 1843, 1));
        }

        public static string Text125() {
            // 1844 = 1843 + 1, and eight bytes reach 1852.
            return (StringCache[0x7d] ?? Load(0x7d, 1844, 8));
        }

        public static string Text126() {
            // 1852 + 4 = 1856.
            return (StringCache[0x7e] ?? Load(0x7e, 1852, 4));
        }

        public static string Text127() {
            // Three bytes from 1856 end at 1858, and Text128 starts at 1859.
            return (StringCache[0x7f] ?? Load(0x7f, 1856, 3));
        }

        public static string Text128() {
            // Text128 to Text131 take 5 bytes each, at 1859, 1864, 1869 and 1874, and they end at
            // 1879.
            return (StringCache[0x80] ?? Load(0x80, 1859, 5));
        }

        public static string Text129() {
            return (StringCache[0x81] ?? Load(0x81, 1864, 5));
        }

        public static string Text130() {
            return (StringCache[130] ?? Load(130, 1869, 5));
        }

        public static string Text131() {
            return (StringCache[0x83] ?? Load(0x83, 1874, 5));
        }

        public static string Text132() {
            // 1879 + 8 = 1887.
            return (StringCache[0x84] ?? Load(0x84, 1879, 8));
        }

        public static string Text133() {
            // 1887 + 14 = 1901.
            return (StringCache[0x85] ?? Load(0x85, 1887, 14));
        }

        public static string Text134() {
            // 0x1f is 31 bytes, so 1901 + 31 = 1932.
            return (StringCache[0x86] ?? Load(0x86, 1901, 0x1f));
        }

        public static string Text135() {
            // Text135 and Text136 take 0x15 = 21 bytes each, at 1932 and 1953, and they end at
            // 1974.
            return (StringCache[0x87] ?? Load(0x87, 1932, 0x15));
        }

        public static string Text136() {
            return (StringCache[0x88] ?? Load(0x88, 1953, 0x15));
        }

        public static string Text137() {
            // Text137 to Text139 take 13 bytes each, at 1974, 1987 and 2000, and they end at 2013.
            return (StringCache[0x89] ?? Load(0x89, 1974, 13));
        }

        public static string Text138() {
            return (StringCache[0x8a] ?? Load(0x8a, 1987, 13));
        }

        public static string Text139() {
            return (StringCache[0x8b] ?? Load(0x8b, 2000, 13));
        }

        public static string Text140() {
            // The slot 140 is decimal. Text140 to Text142 take 11 bytes each, at 2013, 2024 and
            // 2035, and they end at 2046.
            return (StringCache[140] ?? Load(140, 2013, 11));
        }

        public static string Text141() {
            return (StringCache[0x8d] ?? Load(0x8d, 2024, 11));
        }

        public static string Text142() {
            return (StringCache[0x8e] ?? Load(0x8e, 2035, 11));
        }

        public static string Text143() {
            // Text143 to Text148 take 0x15 = 21 bytes each, so their offsets step by 21 from 2046
            // to 2151, and the run ends at 2172.
            return (StringCache[0x8f] ?? Load(0x8f, 2046, 0x15));
        }

        public static string Text144() {
            return (StringCache[0x90] ?? Load(0x90, 2067, 0x15));
        }

        public static string Text145() {
            return (StringCache[0x91] ?? Load(0x91, 2088, 0x15));
        }

        public static string Text146() {
            return (StringCache[0x92] ?? Load(0x92, 2109, 0x15));
        }

        public static string Text147() {
            return (StringCache[0x93] ?? Load(0x93, 2130, 0x15));
        }

        public static string Text148() {
            return (StringCache[0x94] ?? Load(0x94, 2151, 0x15));
        }

        public static string Text149() {
            // 0x11 is 17 bytes, so 2172 + 17 = 2189, which is Text150's offset.
            return (StringCache[0x95] ?? Load(0x95, 2172, 0x11));
        }

        public static string Text150() {
            // This is the last entry. It covers 2189 to 2216 and is the one that fixes the minimum
            // buffer length at 2217.
            return (StringCache[150] ?? Load(150, 2189, 0x1c));
        }
    }
}
