/*
 * Supplies a fixed 34-entry string-to-string lookup whose pairs are fetched from
 * StringStore.StringTable calls during static initialization and exposed read-only. Each instance
 * wraps the same static dictionary, and keys compare with the default ordinal, case-sensitive
 * string comparison.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ObjectsConverter.Localization {
    /// <summary>
    /// Only fixes which dictionary ReadOnlyDictionary wraps; the indexer throws
    /// KeyNotFoundException for an absent key, so TryGetValue suits uncertain input.
    /// </summary>
    internal class SecondaryReplacementMap : ReadOnlyDictionary<string, string> {
        /// <summary>
        /// Filled through Add, so a null or repeated key from StringTable makes the static
        /// initializer fail, after which every use of the type throws TypeInitializationException.
        /// It shares call pairs such as FX to Fx and Hw to HX with the quinary and tertiary maps,
        /// but also holds pairs such as hg to hH and hz to IA that neither of those contains.
        /// </summary>
        private static readonly Dictionary<string, string> Entries = new Dictionary<string, string> {
            { StringStore.StringTable.hg(), StringStore.StringTable.hH() },
            { StringStore.StringTable.FQ(), StringStore.StringTable.Fq() },
            { StringStore.StringTable.hh(), StringStore.StringTable.hI() },
            { StringStore.StringTable.hi(), StringStore.StringTable.hJ() },
            { StringStore.StringTable.FX(), StringStore.StringTable.Fx() },
            { StringStore.StringTable.FY(), StringStore.StringTable.Fy() },
            { StringStore.StringTable.fA(), StringStore.StringTable.fa() },
            { StringStore.StringTable.fC(), StringStore.StringTable.fc() },
            { StringStore.StringTable.hj(), StringStore.StringTable.hK() },
            { StringStore.StringTable.hk(), StringStore.StringTable.hL() },
            { StringStore.StringTable.fM(), StringStore.StringTable.fm() },
            { StringStore.StringTable.hl(), StringStore.StringTable.hM() },
            { StringStore.StringTable.fP(), StringStore.StringTable.fp() },
            { StringStore.StringTable.fQ(), StringStore.StringTable.fq() },
            { StringStore.StringTable.hm(), StringStore.StringTable.hN() },
            { StringStore.StringTable.hn(), StringStore.StringTable.hO() },
            { StringStore.StringTable.ho(), StringStore.StringTable.hP() },
            { StringStore.StringTable.hp(), StringStore.StringTable.hQ() },
            { StringStore.StringTable.GB(), StringStore.StringTable.Gb() },
            { StringStore.StringTable.hq(), StringStore.StringTable.hR() },
            { StringStore.StringTable.GW(), StringStore.StringTable.Gw() },
            { StringStore.StringTable.hr(), StringStore.StringTable.hS() },
            { StringStore.StringTable.hs(), StringStore.StringTable.hT() },
            { StringStore.StringTable.ht(), StringStore.StringTable.hU() },
            { StringStore.StringTable.hu(), StringStore.StringTable.hV() },
            { StringStore.StringTable.hv(), StringStore.StringTable.hW() },
            { StringStore.StringTable.hw(), StringStore.StringTable.hX() },
            { StringStore.StringTable.hx(), StringStore.StringTable.hY() },
            { StringStore.StringTable.Hm(), StringStore.StringTable.HN() },
            { StringStore.StringTable.hy(), StringStore.StringTable.hZ() },
            { StringStore.StringTable.Ho(), StringStore.StringTable.HP() },
            { StringStore.StringTable.hz(), StringStore.StringTable.IA() },
            { StringStore.StringTable.Hu(), StringStore.StringTable.HV() },
            { StringStore.StringTable.Hw(), StringStore.StringTable.HX() }
        };

        /// <summary>
        /// Hands over the static field itself, so no instance owns or can change its contents.
        /// </summary>
        public SecondaryReplacementMap() : base(Entries) {
        }
    }
}
