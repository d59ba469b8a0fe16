/*
 * Builds a fixed, case-sensitive lookup from one string to another and exposes it as a read-only
 * dictionary. Every key and value comes from a StringStore.StringTable method, called once when
 * the static Entries field is initialized. Each instance created afterwards is a read-only view
 * over that same shared dictionary. Callers read it through the indexer, TryGetValue or
 * ContainsKey, and any attempt to add or remove through IDictionary throws NotSupportedException.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ObjectsConverter.Localization {
    /// <summary>
    /// Adds nothing to ReadOnlyDictionary beyond fixing which dictionary it wraps, so the indexer
    /// throws KeyNotFoundException for an absent key and callers that may miss should use
    /// TryGetValue.
    /// </summary>
    internal class QuinaryReplacementMap : ReadOnlyDictionary<string, string> {
        /// <summary>
        /// Holds 39 pairs built with Add, so if two key calls return equal strings or a key call
        /// returns null, static initialization fails and every later use of the type throws
        /// TypeInitializationException. Against TertiaryReplacementMap, only the StringAt137, GW
        /// and StringAt178 pairs are unique here and the other 36 are the same calls, so editing
        /// one of those shared StringTable methods changes both maps.
        /// </summary>
        private static readonly Dictionary<string, string> Entries = new Dictionary<string, string> {
            { StringStore.StringTable.FU(), StringStore.StringTable.Fu() },
            { StringStore.StringTable.StringAt147(), StringStore.StringTable.StringAt148() },
            { StringStore.StringTable.FX(), StringStore.StringTable.Fx() },
            { StringStore.StringTable.FY(), StringStore.StringTable.Fy() },
            { StringStore.StringTable.fA(), StringStore.StringTable.fa() },
            { StringStore.StringTable.fC(), StringStore.StringTable.fc() },
            { StringStore.StringTable.fJ(), StringStore.StringTable.fj() },
            { StringStore.StringTable.fM(), StringStore.StringTable.fm() },
            { StringStore.StringTable.hl(), StringStore.StringTable.hM() },
            { StringStore.StringTable.fP(), StringStore.StringTable.fp() },
            { StringStore.StringTable.fQ(), StringStore.StringTable.fq() },
            { StringStore.StringTable.fS(), StringStore.StringTable.fs() },
            { StringStore.StringTable.StringAt137(), StringStore.StringTable.fV() },
            { StringStore.StringTable.Ib(), StringStore.StringTable.IC() },
            { StringStore.StringTable.hm(), StringStore.StringTable.hN() },
            { StringStore.StringTable.hn(), StringStore.StringTable.hO() },
            { StringStore.StringTable.GB(), StringStore.StringTable.Gb() },
            { StringStore.StringTable.GW(), StringStore.StringTable.Gw() },
            { StringStore.StringTable.gd(), StringStore.StringTable.gE() },
            { StringStore.StringTable.gh(), StringStore.StringTable.gI() },
            { StringStore.StringTable.gj(), StringStore.StringTable.gK() },
            { StringStore.StringTable.gk(), StringStore.StringTable.gL() },
            { StringStore.StringTable.gl(), StringStore.StringTable.gM() },
            { StringStore.StringTable.gm(), StringStore.StringTable.gN() },
            { StringStore.StringTable.gs(), StringStore.StringTable.gT() },
            { StringStore.StringTable.hw(), StringStore.StringTable.hX() },
            { StringStore.StringTable.If(), StringStore.StringTable.IG() },
            { StringStore.StringTable.Ha(), StringStore.StringTable.HB() },
            { StringStore.StringTable.Ig(), StringStore.StringTable.IH() },
            { StringStore.StringTable.Ih(), StringStore.StringTable.II() },
            { StringStore.StringTable.Ii(), StringStore.StringTable.IJ() },
            { StringStore.StringTable.hx(), StringStore.StringTable.hY() },
            { StringStore.StringTable.Hm(), StringStore.StringTable.HN() },
            { StringStore.StringTable.hy(), StringStore.StringTable.hZ() },
            { StringStore.StringTable.Ho(), StringStore.StringTable.HP() },
            { StringStore.StringTable.Ik(), StringStore.StringTable.IL() },
            { StringStore.StringTable.StringAt178(), StringStore.StringTable.Ht() },
            { StringStore.StringTable.Hu(), StringStore.StringTable.HV() },
            { StringStore.StringTable.Hw(), StringStore.StringTable.HX() }
        };

        /// <summary>
        /// Passes the static dictionary itself rather than a copy, so every instance sees identical
        /// contents and costs only a wrapper.
        /// </summary>
        public QuinaryReplacementMap() : base(Entries) {
        }
    }
}
