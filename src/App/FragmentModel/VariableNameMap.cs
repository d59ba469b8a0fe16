/*
 * Provides a fixed read-only key-to-value string table through one static Translations dictionary
 * that every instance wraps without adding state of its own. It has no lookup method of its own,
 * unlike ReverseNameMap. Callers translate with the inherited indexer, which throws
 * KeyNotFoundException for an absent key, or with TryGetValue, ContainsKey or enumeration. The
 * order of entries in the initializer has no effect on lookups.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace App.FragmentModel
{
    /// <summary>
    /// Словарь параметров изделий, значения которых необходимо перевести.
    /// </summary>
    class VariableNameMap : ReadOnlyDictionary<string, string>
    {
        /// <summary>
        /// The static dictionary is ready before this constructor runs. An entry whose key equals
        /// an existing one makes the collection initializer throw, and every later construction
        /// then fails with TypeInitializationException. New pairs therefore need unique keys,
        /// though values may repeat.
        /// </summary>
        public VariableNameMap() : base(Translations)
        {

        }
        /// <summary>
        /// Соответствие параметров, определяющих "Название КП", и их перевода.
        /// </summary>
        private static readonly Dictionary<string, string> Translations = new Dictionary<string, string>
        {
            { StringStore.StringTable.Jc(), StringStore.StringTable.JD() },
            { StringStore.StringTable.Jd(), StringStore.StringTable.JE() },
            { StringStore.StringTable.FU(), StringStore.StringTable.Fu() },
            { StringStore.StringTable.StringAt147(), StringStore.StringTable.StringAt148() },
            { StringStore.StringTable.FX(), StringStore.StringTable.Fx() },
            { StringStore.StringTable.FY(), StringStore.StringTable.Fy() },
            { StringStore.StringTable.fA(), StringStore.StringTable.fa() },
            { StringStore.StringTable.fC(), StringStore.StringTable.fc() },
            { StringStore.StringTable.fJ(), StringStore.StringTable.fj() },
            { StringStore.StringTable.fM(), StringStore.StringTable.fm() },
            { StringStore.StringTable.hl(), StringStore.StringTable.hM() },
            { StringStore.StringTable.fP(), StringStore.StringTable.Je() },
            { StringStore.StringTable.fQ(), StringStore.StringTable.fq() },
            { StringStore.StringTable.JF(), StringStore.StringTable.Jf() },
            { StringStore.StringTable.JG(), StringStore.StringTable.Jg() },
            { StringStore.StringTable.fS(), StringStore.StringTable.fs() },
            { StringStore.StringTable.hm(), StringStore.StringTable.hN() },
            { StringStore.StringTable.fY(), StringStore.StringTable.fy() },
            { StringStore.StringTable.hn(), StringStore.StringTable.hO() },
            { StringStore.StringTable.GB(), StringStore.StringTable.Gb() },
            { StringStore.StringTable.Gl(), StringStore.StringTable.GM() },
            { StringStore.StringTable.GW(), StringStore.StringTable.Gw() },
            { StringStore.StringTable.JH(), StringStore.StringTable.Jh() },
            { StringStore.StringTable.gd(), StringStore.StringTable.gE() },
            { StringStore.StringTable.gh(), StringStore.StringTable.gI() },
            { StringStore.StringTable.gj(), StringStore.StringTable.gK() },
            { StringStore.StringTable.gk(), StringStore.StringTable.gL() },
            { StringStore.StringTable.gl(), StringStore.StringTable.gM() },
            { StringStore.StringTable.gm(), StringStore.StringTable.gN() },
            { StringStore.StringTable.gs(), StringStore.StringTable.gT() },
            { StringStore.StringTable.hw(), StringStore.StringTable.hX() },
            { StringStore.StringTable.JI(), StringStore.StringTable.Ji() },
            { StringStore.StringTable.Ha(), StringStore.StringTable.HB() },
            { StringStore.StringTable.hx(), StringStore.StringTable.hY() },
            { StringStore.StringTable.Hm(), StringStore.StringTable.HN() },
            { StringStore.StringTable.hy(), StringStore.StringTable.hZ() },
            { StringStore.StringTable.Ho(), StringStore.StringTable.HP() },
            { StringStore.StringTable.Hp(), StringStore.StringTable.HQ() },
            { StringStore.StringTable.Hu(), StringStore.StringTable.HV() },
            { StringStore.StringTable.JJ(), StringStore.StringTable.Jj() },
            { StringStore.StringTable.JK(), StringStore.StringTable.Jk() },
            { StringStore.StringTable.Hw(), StringStore.StringTable.HX() },
            { StringStore.StringTable.Hx(), StringStore.StringTable.HY() },
            { StringStore.StringTable.Hy(), StringStore.StringTable.HZ() },
            { StringStore.StringTable.hf(), StringStore.StringTable.hG() }
        };
    }
}
