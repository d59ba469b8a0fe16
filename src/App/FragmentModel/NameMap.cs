/*
 * Builds a fixed string-to-string lookup whose pairs are each read from StringTable methods, and
 * exposes it as a read-only dictionary. The backing dictionary is filled once, when the class is
 * first initialized. Every NameMap instance wraps that same static dictionary, so callers can look
 * pairs up but cannot add, remove or replace them.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using StringStore;


namespace App.FragmentModel
{
    /// <summary>
    /// Inherits all lookup members from ReadOnlyDictionary. A missing key makes the indexer throw
    /// KeyNotFoundException, so callers that may see unknown names should use TryGetValue or
    /// ContainsKey.
    /// </summary>
    internal class NameMap : ReadOnlyDictionary<string, string>
    {
        /// <summary>
        /// The collection initializer calls Add for each pair. If two StringTable calls return the
        /// same key, or a key is null, static initialization throws and the type cannot be used.
        /// Keys are compared with the default ordinal, case-sensitive string comparer.
        /// </summary>
        private static readonly Dictionary<string, string> map = new Dictionary<string, string>
        {
            { StringTable.LegacyName01(), StringTable.CurrentName01() },
            { StringTable.StringAt147(), StringTable.StringAt148() },
            { StringTable.LegacyName03(), StringTable.CurrentName03() },
            { StringTable.LegacyName04(), StringTable.CurrentName04() },
            { StringTable.LegacyName05(), StringTable.CurrentName05() },
            { StringTable.LegacyName06(), StringTable.CurrentName06() },
            { StringTable.LegacyName07(), StringTable.CurrentName07() },
            { StringTable.LegacyName08(), StringTable.CurrentName08() },
            { StringTable.LegacyName09(), StringTable.CurrentName09() },
            { StringTable.LegacyName10(), StringTable.CurrentName10() },
            { StringTable.LegacyName11(), StringTable.CurrentName11() },
            { StringTable.LegacyName12(), StringTable.CurrentName12() },
            { StringTable.StringAt137(), StringTable.CurrentName13() },
            { StringTable.LegacyName14(), StringTable.CurrentName14() },
            { StringTable.LegacyName15(), StringTable.CurrentName15() },
            { StringTable.LegacyName16(), StringTable.CurrentName16() },
            { StringTable.LegacyName17(), StringTable.CurrentName17() },
            { StringTable.LegacyName18(), StringTable.CurrentName18() },
            { StringTable.LegacyName19(), StringTable.CurrentName19() },
            { StringTable.LegacyName20(), StringTable.CurrentName20() },
            { StringTable.LegacyName21(), StringTable.CurrentName21() },
            { StringTable.LegacyName22(), StringTable.CurrentName22() },
            { StringTable.LegacyName23(), StringTable.CurrentName23() },
            { StringTable.LegacyName24(), StringTable.CurrentName24() },
            { StringTable.LegacyName25(), StringTable.CurrentName25() },
            { StringTable.LegacyName26(), StringTable.CurrentName26() },
            { StringTable.LegacyName27(), StringTable.CurrentName27() },
            { StringTable.LegacyName28(), StringTable.CurrentName28() },
            { StringTable.LegacyName29(), StringTable.CurrentName29() },
            { StringTable.LegacyName30(), StringTable.CurrentName30() },
            { StringTable.LegacyName31(), StringTable.CurrentName31() },
            { StringTable.LegacyName32(), StringTable.CurrentName32() },
            { StringTable.LegacyName33(), StringTable.CurrentName33() },
            { StringTable.LegacyName34(), StringTable.CurrentName34() },
            { StringTable.LegacyName35(), StringTable.CurrentName35() },
            { StringTable.LegacyName36(), StringTable.CurrentName36() },
            { StringTable.StringAt178(), StringTable.CurrentName37() },
            { StringTable.LegacyName38(), StringTable.CurrentName38() },
            { StringTable.LegacyName39(), StringTable.CurrentName39() },
        };

        /// <summary>
        /// Passes the shared static map to the base constructor, which wraps it rather than copying
        /// it, so creating many instances makes no extra copies of the pairs.
        /// </summary>
        public NameMap() : base(map) { }
    }
}
