namespace App.Text {
    using System.Runtime.InteropServices;
    using System.Text;
    
    
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable {
        
        internal static byte[] EncodedBytes;
        
        internal static string[] CachedStrings;
        
        private static string Decode(int index, int offset, int length) {
            string text = Encoding.UTF8.GetString(EncodedBytes, offset, length);
            CachedStrings[index] = text;
            return text;
        }
        
        public static string GetNotEnumMessage() {
            return CachedStrings[0] ?? Decode(0, 0, 37);
        }
        
        public static string GetArgumentName() {
            return CachedStrings[1] ?? Decode(1, 37, 16);
        }
        
        public static string GetPlaceholderPrefix() {
            return CachedStrings[2] ?? Decode(2, 53, 13);
        }
        
        public static string GetPlaceholderSuffix() {
            return CachedStrings[3] ?? Decode(3, 66, 1);
        }
        
        static StringTable() {
            CachedStrings = new string[4];
            EncodedBytes = new byte[] {239, 197, 221, 196, 203, 221, 205, 217, 203, 204, 206, 247, 199, 203, 209, 192, 154, 214, 205, 202, 202, 159, 222, 216, 146, 220, 214, 145, 243, 217, 193, 216, 170, 255, 241, 249, 235, 234, 226, 248, 239, 230, 242, 224, 242, 238, 235, 235, 204, 250, 244, 236, 251, 163, 236, 241, 243, 240, 245, 249, 249, 251, 240, 240, 152, 180, 214};
            for (int k = 0; k < EncodedBytes.Length; k++) {
                EncodedBytes[k] = (byte)(EncodedBytes[k] ^ k ^ 170);
            }
        }
    }
}
