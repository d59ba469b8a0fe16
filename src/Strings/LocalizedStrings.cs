/*
 * Supplies five text values from a byte table: log messages, two parts of an error message and a
 * property name. The static constructor transforms the table once, in place. Each getter then
 * decodes its own byte range as UTF-8 on first use and caches the result in DecodedStrings, so
 * later calls return the cached string.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace Strings
{
    [ SuppressMessage( "ReSharper", "BuiltInTypeReferenceStyle" ) ]
    internal class LocalizedStrings
    {
        internal static Byte[] EncodedBytes;

        internal static String[] DecodedStrings;

        /// <summary>
        /// Decodes count bytes starting at offset, then stores the text at index so the matching
        /// getter finds it next time.
        /// </summary>
        private static String Decode( Int32 index, Int32 offset, Int32 count )
        {
            var text = Encoding.UTF8.GetString( EncodedBytes, offset, count );
            DecodedStrings[index] = text;
            return text;
        }

        public static String GetLoadStartedMessage()
        {
            // The byte ranges are laid end to end: 0–35, 36–44, 45–58, 59–104 and 105–106.
            // Together they cover all 107 bytes.
            return DecodedStrings[0] ?? Decode( 0, 0, 36 );
        }

        public static String GetFileNotFoundPrefix()
        {
            return DecodedStrings[1] ?? Decode( 1, 36, 9 );
        }

        public static String GetFileNotFoundSuffix()
        {
            return DecodedStrings[2] ?? Decode( 2, 45, 14 );
        }

        public static String GetLoadCompletedMessage()
        {
            return DecodedStrings[3] ?? Decode( 3, 59, 46 );
        }

        public static String GetMetalRodProfileIdPropertyName()
        {
            return DecodedStrings[4] ?? Decode( 4, 105, 2 );
        }

        /// <summary>
        /// Runs before any getter, so the table is already transformed when Decode first reads it.
        /// </summary>
        static LocalizedStrings()
        {
            DecodedStrings = new String[5];
            EncodedBytes = new Byte[]
            {
                254, 217, 209, 137, 218, 192, 140, 223, 199, 194, 196, 129, 212, 200, 192, 133, 217, 212, 214, 215, 219, 220, 200, 212,
                221, 221, 195, 145, 210, 214, 192, 212, 232, 234, 251, 236, 218, 231, 233, 173, 228, 234, 236, 228, 166, 167, 243, 228,
                233, 187, 246, 246, 234, 191, 250, 242, 231, 253, 244, 197, 254, 242, 180, 231, 133, 143, 200, 138, 129, 129, 130, 136,
                129, 151, 137, 142, 136, 148, 196, 129, 155, 143, 153, 155, 159, 140, 153, 221, 128, 150, 145, 149, 214, 132, 129, 150,
                169, 174, 187, 186, 168, 186, 160, 161, 187, 138, 164
            };

            for( var index = 0; index < EncodedBytes.Length; index++ )
            {
                // Each byte is XORed with its own index and with 170; for example, the byte at
                // index 5 is XORed with 5 and 170. Running the loop a second time would restore
                // the original table, so it must run exactly once.
                EncodedBytes[index] = (Byte) ( EncodedBytes[index] ^ index ^ 170 );
            }
        }
    }
}
