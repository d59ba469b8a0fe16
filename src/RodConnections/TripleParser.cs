/*
 * Parses text holding three integers split by a table-supplied regex pattern, optionally after
 * dropping one leading character, returning success and the numbers through out parameters.
 */
namespace RodConnections {
    using System;
    using System.Text.RegularExpressions;
    using System.Collections.Generic;
    using System.Globalization;
    
    internal class TripleParser {
        /// <summary>
        /// Разбирает строку из трёх целых чисел
        /// </summary>
        public static bool TryParseTriple(string text, out int first, out int second, out int third) {
            // Outputs start at 0 and the result at false, so text not splitting into exactly three
            // parts returns false with all zeros.
            bool result = false;
            first = 0;
            second = 0;
            third = 0;
            string source = text;
            if (text.StartsWith(App.Strings.StringTable.GetString63())) {
                source = text.Remove(0, 1);
            }
            string[] parts = System.Text.RegularExpressions.Regex.Split(source, App.Strings.StringTable.GetString489());
            if (((parts != null) 
                        && (parts.Length == 3))) {
                // The non-short-circuit & runs all three TryParse calls; if the middle part fails,
                // the result is false and second is 0, yet first and third keep their parsed
                // values.
                result = (int.TryParse(parts[0], System.Globalization.NumberStyles.Integer, new System.Globalization.CultureInfo(App.Strings.StringTable.GetString306()), out first) 
                            & (int.TryParse(parts[1], System.Globalization.NumberStyles.Integer, new System.Globalization.CultureInfo(App.Strings.StringTable.GetString306()), out second) 
                            & int.TryParse(parts[2], System.Globalization.NumberStyles.Integer, new System.Globalization.CultureInfo(App.Strings.StringTable.GetString306()), out third)));
            }
            return result;
        }
    }
}
