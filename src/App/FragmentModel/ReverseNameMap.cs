/*
 * Holds a fixed read-only string table and adds ReverseLookup, which goes from a value back to its
 * key and returns unknown values untouched. The static Translations dictionary is built once and
 * every instance wraps it. The inherited indexer and TryGetValue translate key to value, while
 * ReverseLookup translates value to key.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace App.FragmentModel
{
    /// <summary>
    /// Словарь параметров деталей, значения которых необходимо перевести.
    /// </summary>
    class ReverseNameMap : ReadOnlyDictionary<string, string>
    {
        /// <summary>
        /// There is no per-instance state, since all instances share Translations. The static
        /// initializer throws on duplicate keys, which would make every construction fail.
        /// </summary>
        public ReverseNameMap() : base(Translations)
        {

        }
        /// <summary>
        /// Перевести значение параметра.
        /// </summary>
        /// <param name="Value">Значение параметра.</param>
        /// <returns>Перевод значения параметра или само значение, если перевод для данного значения отсутствует.</returns>
        public string ReverseLookup(string Value)
        {
            // The conditional reduces to !Translations.ContainsValue(Value). ContainsValue scans
            // every entry, so this check and the query below are each linear in the size of the
            // table.
            if (!(Translations.ContainsValue(Value) ? true : false))
            {
                // Example: with an entry {K1, V1}, calling ReverseLookup(X) where X matches no
                // value returns X itself.
                return Value;
            }
            // If several keys map to Value, the key the dictionary enumerates first is returned.
            // The == comparison is ordinal string equality.
            string Key = (
                from kp in Translations
                where kp.Value == Value
                select kp.Key
                ).FirstOrDefault();
            // The double negation reduces to String.IsNullOrWhiteSpace(Key).
            if (!(String.IsNullOrWhiteSpace(Key) ? false : true))
            {
                // A key that is null, empty or whitespace is never returned as a result; the input
                // comes back instead.
                return Value;
            }
            // Example: with an entry {K1, V1}, ReverseLookup(V1) returns K1.
            return Key;
        }
        /// <summary>
        /// Соответствие параметров и их перевода.
        /// </summary>
        private static readonly Dictionary<string, string> Translations = new Dictionary<string, string>
        {
            { StringStore.StringTable.JL(), StringStore.StringTable.Jl() },
            { StringStore.StringTable.JM(), StringStore.StringTable.Jm() },
            { StringStore.StringTable.eM(), StringStore.StringTable.em() },
            { StringStore.StringTable.eN(), StringStore.StringTable.en() },
            { StringStore.StringTable.eO(), StringStore.StringTable.eo() },
            { StringStore.StringTable.eB(), StringStore.StringTable.eb() },
            { StringStore.StringTable.eA(), StringStore.StringTable.ea() },
            { StringStore.StringTable.eG(), StringStore.StringTable.eg() },
            { StringStore.StringTable.eF(), StringStore.StringTable.ef() },
            { StringStore.StringTable.eK(), StringStore.StringTable.ek() },
            { StringStore.StringTable.eH(), StringStore.StringTable.eh() },
            { StringStore.StringTable.eI(), StringStore.StringTable.ei() },
            { StringStore.StringTable.eJ(), StringStore.StringTable.ej() },
            { StringStore.StringTable.JN(), StringStore.StringTable.Jn() },
            { StringStore.StringTable.JO(), StringStore.StringTable.Jo() },
            { StringStore.StringTable.JP(), StringStore.StringTable.GT() },
            { StringStore.StringTable.Jp(), StringStore.StringTable.JQ() },
            { StringStore.StringTable.Jq(), StringStore.StringTable.JR() },
            { StringStore.StringTable.Jr(), StringStore.StringTable.JS() },
            { StringStore.StringTable.Js(), StringStore.StringTable.JT() },
            { StringStore.StringTable.Jt(), StringStore.StringTable.JU() },
            { StringStore.StringTable.fT(), StringStore.StringTable.Ju() },
            { StringStore.StringTable.StringAt140(), StringStore.StringTable.JV() },
            { StringStore.StringTable.Jv(), StringStore.StringTable.JW() },
            { StringStore.StringTable.Jw(), StringStore.StringTable.JX() },
            { StringStore.StringTable.Jx(), StringStore.StringTable.JY() },
            { StringStore.StringTable.Jy(), StringStore.StringTable.JZ() },
            { StringStore.StringTable.Jz(), StringStore.StringTable.jA() },
            { StringStore.StringTable.ja(), StringStore.StringTable.jB() },
            { StringStore.StringTable.jb(), StringStore.StringTable.jC() },
            { StringStore.StringTable.jc(), StringStore.StringTable.jD() },
            { StringStore.StringTable.jd(), StringStore.StringTable.jE() },
            { StringStore.StringTable.je(), StringStore.StringTable.jF() },
            { StringStore.StringTable.jf(), StringStore.StringTable.jG() },
            { StringStore.StringTable.jg(), StringStore.StringTable.jH() },
            { StringStore.StringTable.jh(), StringStore.StringTable.jI() },
            { StringStore.StringTable.ji(), StringStore.StringTable.jJ() },
            { StringStore.StringTable.jj(), StringStore.StringTable.jK() },
            { StringStore.StringTable.jk(), StringStore.StringTable.jL() },
            { StringStore.StringTable.jl(), StringStore.StringTable.jM() },
            { StringStore.StringTable.jm(), StringStore.StringTable.jN() },
            { StringStore.StringTable.jn(), StringStore.StringTable.jO() },
            { StringStore.StringTable.jo(), StringStore.StringTable.jP() },
            { StringStore.StringTable.jp(), StringStore.StringTable.jQ() },
            { StringStore.StringTable.jq(), StringStore.StringTable.jR() },
            { StringStore.StringTable.jr(), StringStore.StringTable.jS() },
            { StringStore.StringTable.js(), StringStore.StringTable.jT() },
            { StringStore.StringTable.jt(), StringStore.StringTable.jU() },
            { StringStore.StringTable.ju(), StringStore.StringTable.jV() },
            { StringStore.StringTable.jv(), StringStore.StringTable.jW() },
            { StringStore.StringTable.jw(), StringStore.StringTable.jX() },
            { StringStore.StringTable.jx(), StringStore.StringTable.jY() },
            { StringStore.StringTable.jy(), StringStore.StringTable.jZ() },
            { StringStore.StringTable.jz(), StringStore.StringTable.KA() },
            { StringStore.StringTable.Ka(), StringStore.StringTable.KB() },
            { StringStore.StringTable.Kb(), StringStore.StringTable.KC() },
            { StringStore.StringTable.Kc(), StringStore.StringTable.KD() },
            { StringStore.StringTable.StringAt141(), StringStore.StringTable.Ex() }
        };
    }
}
