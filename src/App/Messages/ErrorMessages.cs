/*
 * Decodes an embedded byte table into two UTF-8 strings on first use and caches them. The static
 * constructor XORs each byte with its own index and 170, in place. Each getter then returns its
 * cached slot, or decodes its fixed range into it: slot 0 takes bytes 0 to 4, and slot 1 takes
 * bytes 5 to 14.
 */
using System.Text;

namespace App.Messages
{
    static class ErrorMessages
    {
        internal static byte[] EncodedData;
        internal static string[] DecodedStrings;

        static ErrorMessages()
        {
            DecodedStrings = new string[2];
            EncodedData = new byte[] { 236, 194, 196, 204, 142, 143, 194, 194, 214, 131, 198, 206, 211, 201, 192 };
            for (int index = 0; index < EncodedData.Length; index++)
            {
                EncodedData[index] = (byte)(EncodedData[index] ^ index ^ 170);
            }
        }

        static string Decode(int slot, int offset, int length)
        {
            string text = Encoding.UTF8.GetString(EncodedData, offset, length);
            DecodedStrings[slot] = text;
            return text;
        }

        public static string GetMessageStart()
        {
            return DecodedStrings[0] ?? Decode(0, 0, 5);
        }

        public static string GetMessageEnd()
        {
            return DecodedStrings[1] ?? Decode(1, 5, 10);
        }
    }
}
