/*
 * Finds which of a fixed set of nine strings occurs inside a given text and returns that entry's
 * value, or an empty string when none does; each key and its value come from the same StringTable
 * call.
 */
using System.Collections.Generic;

namespace ObjectsConverter.Localization {
    internal class TextLookup {
        private static readonly Dictionary<string, string> Lookup = new Dictionary<string, string> {
            { StringStore.StringTable.Iv(), StringStore.StringTable.Iv() },
            { StringStore.StringTable.IW(), StringStore.StringTable.IW() },
            { StringStore.StringTable.Iw(), StringStore.StringTable.Iw() },
            { StringStore.StringTable.IX(), StringStore.StringTable.IX() },
            { StringStore.StringTable.Ix(), StringStore.StringTable.Ix() },
            { StringStore.StringTable.IY(), StringStore.StringTable.IY() },
            { StringStore.StringTable.Iy(), StringStore.StringTable.Iy() },
            { StringStore.StringTable.IZ(), StringStore.StringTable.IZ() },
            { StringStore.StringTable.Iz(), StringStore.StringTable.Iz() }
        };

        /// <summary>
        /// Returns on the first key found as an ordinal, case-sensitive substring, so when text
        /// holds two keys the one enumerated first wins; a null text throws NullReferenceException.
        /// </summary>
        public string FindMatchingValue(string text) {
            foreach (var key in Lookup.Keys) {
                if (text.Contains(key)) {
                    return Lookup[key];
                }
            }
            return string.Empty;
        }
    }
}
