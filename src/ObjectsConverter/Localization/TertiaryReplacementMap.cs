/*
 * Provides a 42-pair string-to-string lookup, read from StringStore.StringTable calls once during
 * static initialization and exposed read-only. Every instance is a view over the same static
 * dictionary, and keys compare ordinally and case-sensitively.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ObjectsConverter.Localization {
    /// <summary>
    /// Inherits all lookup behaviour from ReadOnlyDictionary: the indexer throws
    /// KeyNotFoundException on a miss, while Add, Remove and Clear through IDictionary throw
    /// NotSupportedException.
    /// </summary>
    internal class TertiaryReplacementMap : ReadOnlyDictionary<string, string> {
        /// <summary>
        /// Built with Add, so a duplicate or null key makes static initialization fail, and each
        /// later touch of the type throws TypeInitializationException. Against
        /// QuinaryReplacementMap it adds six pairs (Ia, fF, Ic, Id, Ie and Ij to their values) and
        /// lacks three (StringAt137, GW and StringAt178), keeping the other 36 identical, so a
        /// change to one of those shared StringTable methods moves both maps.
        /// </summary>
        private static readonly Dictionary<string, string> Entries = new Dictionary<string, string> {
            { StringStore.StringTable.FU(), StringStore.StringTable.Fu() },
            { StringStore.StringTable.StringAt147(), StringStore.StringTable.StringAt148() },
            { StringStore.StringTable.FX(), StringStore.StringTable.Fx() },
            { StringStore.StringTable.FY(), StringStore.StringTable.Fy() },
            { StringStore.StringTable.fA(), StringStore.StringTable.fa() },
            { StringStore.StringTable.fC(), StringStore.StringTable.fc() },
            { StringStore.StringTable.Ia(), StringStore.StringTable.IB() },
            { StringStore.StringTable.fF(), StringStore.StringTable.ff() },
            { StringStore.StringTable.fJ(), StringStore.StringTable.fj() },
            { StringStore.StringTable.fM(), StringStore.StringTable.fm() },
            { StringStore.StringTable.hl(), StringStore.StringTable.hM() },
            { StringStore.StringTable.fP(), StringStore.StringTable.fp() },
            { StringStore.StringTable.fQ(), StringStore.StringTable.fq() },
            { StringStore.StringTable.fS(), StringStore.StringTable.fs() },
            { StringStore.StringTable.Ib(), StringStore.StringTable.IC() },
            { StringStore.StringTable.hm(), StringStore.StringTable.hN() },
            { StringStore.StringTable.hn(), StringStore.StringTable.hO() },
            { StringStore.StringTable.Ic(), StringStore.StringTable.ID() },
            { StringStore.StringTable.GB(), StringStore.StringTable.Gb() },
            { StringStore.StringTable.Id(), StringStore.StringTable.IE() },
            { StringStore.StringTable.gd(), StringStore.StringTable.gE() },
            { StringStore.StringTable.gh(), StringStore.StringTable.gI() },
            { StringStore.StringTable.gj(), StringStore.StringTable.gK() },
            { StringStore.StringTable.gk(), StringStore.StringTable.gL() },
            { StringStore.StringTable.gl(), StringStore.StringTable.gM() },
            { StringStore.StringTable.gm(), StringStore.StringTable.gN() },
            { StringStore.StringTable.gs(), StringStore.StringTable.gT() },
            { StringStore.StringTable.Ie(), StringStore.StringTable.IF() },
            { StringStore.StringTable.hw(), StringStore.StringTable.hX() },
            { StringStore.StringTable.If(), StringStore.StringTable.IG() },
            { StringStore.StringTable.Ha(), StringStore.StringTable.HB() },
            { StringStore.StringTable.Ig(), StringStore.StringTable.IH() },
            { StringStore.StringTable.Ih(), StringStore.StringTable.II() },
            { StringStore.StringTable.Ii(), StringStore.StringTable.IJ() },
            { StringStore.StringTable.hx(), StringStore.StringTable.hY() },
            { StringStore.StringTable.Ij(), StringStore.StringTable.IK() },
            { StringStore.StringTable.Hm(), StringStore.StringTable.HN() },
            { StringStore.StringTable.hy(), StringStore.StringTable.hZ() },
            { StringStore.StringTable.Ho(), StringStore.StringTable.HP() },
            { StringStore.StringTable.Ik(), StringStore.StringTable.IL() },
            { StringStore.StringTable.Hu(), StringStore.StringTable.HV() },
            { StringStore.StringTable.Hw(), StringStore.StringTable.HX() }
        };

        /// <summary>
        /// Wraps the static field directly rather than copying it, so instances cost only a wrapper
        /// and always agree.
        /// </summary>
        public TertiaryReplacementMap() : base(Entries) {
        }
    }
}
