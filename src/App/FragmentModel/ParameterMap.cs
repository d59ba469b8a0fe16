/*
 * Exposes a fixed, read-only string-to-string table of part parameters together with a separate
 * list of thirteen parameter names. The table is one static Dictionary built once when the type
 * initializes, and every instance wraps that same dictionary through ReadOnlyDictionary, so no
 * instance can add or change entries. Names is an array that each constructor builds anew. Many
 * keys share the value StringAt60, including nine of the thirteen Names entries, so a search by
 * value cannot tell those keys apart.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace App.FragmentModel
{
    /// <summary>
    /// Словарь параметров деталей.
    /// </summary>
    class ParameterMap : ReadOnlyDictionary<string, string>
    {
        /// <summary>
        /// Перечень имён параметров.
        /// </summary>
        private readonly string[] names;

        /// <summary>
        /// base(Parameters) reads the static field, which the runtime initializes before the first
        /// instance constructor runs, so the wrapped dictionary is always fully built. The
        /// collection initializer adds entries with Dictionary.Add, so two table calls returning
        /// equal keys would make type initialization throw, and every ParameterMap construction
        /// would then fail with TypeInitializationException. New entries therefore need keys
        /// distinct from all existing ones.
        /// </summary>
        public ParameterMap() : base(Parameters)
        {
            // The order of this array is the order Names returns. Kd and KJ do not appear as keys
            // in the Parameters initializer, so indexing the map with them throws
            // KeyNotFoundException unless some other entry returns the same string; use
            // TryGetValue when walking Names against the map. The other eleven names are keys:
            // nine map to StringAt60, Kf maps to kI and KG maps to ki.
            names = new string[]
            {
                StringStore.StringTable.Kd(),
                StringStore.StringTable.KE(),
                StringStore.StringTable.Ke(),
                StringStore.StringTable.KF(),
                StringStore.StringTable.Kf(),
                StringStore.StringTable.KG(),
                StringStore.StringTable.Kg(),
                StringStore.StringTable.KH(),
                StringStore.StringTable.Kh(),
                StringStore.StringTable.KI(),
                StringStore.StringTable.Ki(),
                StringStore.StringTable.KJ(),
                StringStore.StringTable.Kj()
            };
        }
        /// <summary>
        /// Перечень имён параметров.
        /// </summary>
        public string[] Names => names;
        /// <summary>
        /// Соответствие параметров и их значений.
        /// </summary>
        private static readonly Dictionary<string, string> Parameters = new Dictionary<string, string>
        {
            { StringStore.StringTable.KK(), StringStore.StringTable.Kk() },
            { StringStore.StringTable.KL(), StringStore.StringTable.Kl() },
            { StringStore.StringTable.KM(), StringStore.StringTable.Km() },
            { StringStore.StringTable.KE(), StringStore.StringTable.StringAt60() },
            { StringStore.StringTable.Ke(), StringStore.StringTable.StringAt60() },
            { StringStore.StringTable.KF(), StringStore.StringTable.StringAt60() },
            { StringStore.StringTable.KN(), StringStore.StringTable.Kn() },
            { StringStore.StringTable.KO(), StringStore.StringTable.Ko() },
            { StringStore.StringTable.KP(), StringStore.StringTable.Kp() },
            { StringStore.StringTable.KQ(), StringStore.StringTable.Kq() },
            { StringStore.StringTable.KR(), StringStore.StringTable.Kr() },
            { StringStore.StringTable.KS(), StringStore.StringTable.Ks() },
            { StringStore.StringTable.KT(), StringStore.StringTable.Kt() },
            { StringStore.StringTable.KU(), StringStore.StringTable.Ku() },
            { StringStore.StringTable.KV(), StringStore.StringTable.Kv() },
            { StringStore.StringTable.KW(), StringStore.StringTable.Kw() },
            { StringStore.StringTable.KX(), StringStore.StringTable.Kx() },
            { StringStore.StringTable.KY(), StringStore.StringTable.Ky() },
            { StringStore.StringTable.KZ(), StringStore.StringTable.Kz() },
            { StringStore.StringTable.kA(), StringStore.StringTable.ka() },
            { StringStore.StringTable.kB(), StringStore.StringTable.kb() },
            { StringStore.StringTable.kC(), StringStore.StringTable.kc() },
            { StringStore.StringTable.kD(), StringStore.StringTable.kd() },
            { StringStore.StringTable.kE(), StringStore.StringTable.ke() },
            { StringStore.StringTable.kF(), StringStore.StringTable.kf() },
            { StringStore.StringTable.kG(), StringStore.StringTable.kg() },
            { StringStore.StringTable.kH(), StringStore.StringTable.kh() },
            { StringStore.StringTable.Kf(), StringStore.StringTable.kI() },
            { StringStore.StringTable.KG(), StringStore.StringTable.ki() },
            { StringStore.StringTable.kJ(), StringStore.StringTable.kj() },
            { StringStore.StringTable.kK(), StringStore.StringTable.kk() },
            { StringStore.StringTable.kL(), StringStore.StringTable.kl() },
            { StringStore.StringTable.kM(), StringStore.StringTable.km() },
            { StringStore.StringTable.kN(), StringStore.StringTable.kn() },
            { StringStore.StringTable.kO(), StringStore.StringTable.ko() },
            { StringStore.StringTable.kP(), StringStore.StringTable.kp() },
            { StringStore.StringTable.kQ(), StringStore.StringTable.kq() },
            { StringStore.StringTable.kR(), StringStore.StringTable.kr() },
            { StringStore.StringTable.kS(), StringStore.StringTable.ks() },
            { StringStore.StringTable.StringAt136(), StringStore.StringTable.kT() },
            { StringStore.StringTable.StringAt137(), StringStore.StringTable.fV() },
            { StringStore.StringTable.kt(), StringStore.StringTable.kU() },
            { StringStore.StringTable.ku(), StringStore.StringTable.kV() },
            { StringStore.StringTable.kv(), StringStore.StringTable.kW() },
            { StringStore.StringTable.kw(), StringStore.StringTable.kX() },
            { StringStore.StringTable.kx(), StringStore.StringTable.kY() },
            { StringStore.StringTable.Ev(), StringStore.StringTable.StringAt60() },
            { StringStore.StringTable.ky(), StringStore.StringTable.kZ() },
            { StringStore.StringTable.kz(), StringStore.StringTable.LA() },
            { StringStore.StringTable.Kg(), StringStore.StringTable.StringAt60() },
            { StringStore.StringTable.La(), StringStore.StringTable.LB() },
            { StringStore.StringTable.Lb(), StringStore.StringTable.LC() },
            { StringStore.StringTable.Lc(), StringStore.StringTable.LD() },
            { StringStore.StringTable.Ld(), StringStore.StringTable.LE() },
            { StringStore.StringTable.KH(), StringStore.StringTable.StringAt60() },
            { StringStore.StringTable.Le(), StringStore.StringTable.LF() },
            { StringStore.StringTable.Lf(), StringStore.StringTable.LG() },
            { StringStore.StringTable.Kh(), StringStore.StringTable.StringAt60() },
            { StringStore.StringTable.Lg(), StringStore.StringTable.LH() },
            { StringStore.StringTable.Lh(), StringStore.StringTable.LI() },
            { StringStore.StringTable.Li(), StringStore.StringTable.LJ() },
            { StringStore.StringTable.Lj(), StringStore.StringTable.LK() },
            { StringStore.StringTable.Lk(), StringStore.StringTable.LL() },
            { StringStore.StringTable.Ll(), StringStore.StringTable.LM() },
            { StringStore.StringTable.Lm(), StringStore.StringTable.LN() },
            { StringStore.StringTable.Ln(), StringStore.StringTable.LO() },
            { StringStore.StringTable.Ie(), StringStore.StringTable.Lo() },
            { StringStore.StringTable.KI(), StringStore.StringTable.StringAt60() },
            { StringStore.StringTable.LP(), StringStore.StringTable.Lp() },
            { StringStore.StringTable.LQ(), StringStore.StringTable.Lq() },
            { StringStore.StringTable.LR(), StringStore.StringTable.Lr() },
            { StringStore.StringTable.LS(), StringStore.StringTable.Ls() },
            { StringStore.StringTable.LT(), StringStore.StringTable.Lt() },
            { StringStore.StringTable.LU(), StringStore.StringTable.Lu() },
            { StringStore.StringTable.LV(), StringStore.StringTable.StringAt60() },
            { StringStore.StringTable.Lv(), StringStore.StringTable.LW() },
            { StringStore.StringTable.Lw(), StringStore.StringTable.LX() },
            { StringStore.StringTable.Lx(), StringStore.StringTable.LY() },
            { StringStore.StringTable.Ly(), StringStore.StringTable.LZ() },
            { StringStore.StringTable.Lz(), StringStore.StringTable.lA() },
            { StringStore.StringTable.la(), StringStore.StringTable.lB() },
            { StringStore.StringTable.lb(), StringStore.StringTable.lC() },
            { StringStore.StringTable.lc(), StringStore.StringTable.lD() },
            { StringStore.StringTable.ld(), StringStore.StringTable.lE() },
            { StringStore.StringTable.le(), StringStore.StringTable.lF() },
            { StringStore.StringTable.lf(), StringStore.StringTable.lG() },
            { StringStore.StringTable.lg(), StringStore.StringTable.lH() },
            { StringStore.StringTable.lh(), StringStore.StringTable.lI() },
            { StringStore.StringTable.li(), StringStore.StringTable.lJ() },
            { StringStore.StringTable.lj(), StringStore.StringTable.lK() },
            { StringStore.StringTable.lk(), StringStore.StringTable.lL() },
            { StringStore.StringTable.StringAt177(), StringStore.StringTable.ll() },
            { StringStore.StringTable.StringAt178(), StringStore.StringTable.Ht() },
            { StringStore.StringTable.Kj(), StringStore.StringTable.StringAt60() },
            { StringStore.StringTable.lM(), StringStore.StringTable.lm() },
            { StringStore.StringTable.lN(), StringStore.StringTable.ln() },
            { StringStore.StringTable.Ki(), StringStore.StringTable.StringAt60() },
            { StringStore.StringTable.lO(), StringStore.StringTable.lo() },
            { StringStore.StringTable.lP(), StringStore.StringTable.lp() },
            { StringStore.StringTable.lQ(), StringStore.StringTable.lq() },
            { StringStore.StringTable.lR(), StringStore.StringTable.lr() },
            { StringStore.StringTable.lS(), StringStore.StringTable.ls() },
            { StringStore.StringTable.lT(), StringStore.StringTable.lt() },
            { StringStore.StringTable.lU(), StringStore.StringTable.lu() },
            { StringStore.StringTable.lV(), StringStore.StringTable.lv() },
            { StringStore.StringTable.lW(), StringStore.StringTable.lw() },
            { StringStore.StringTable.lX(), StringStore.StringTable.lx() },
            { StringStore.StringTable.lY(), StringStore.StringTable.ly() },
            { StringStore.StringTable.lZ(), StringStore.StringTable.lz() },
            { StringStore.StringTable.MA(), StringStore.StringTable.Ma() },
            { StringStore.StringTable.MB(), StringStore.StringTable.Mb() },
            { StringStore.StringTable.MC(), StringStore.StringTable.Mc() },
            { StringStore.StringTable.MD(), StringStore.StringTable.Md() },
            { StringStore.StringTable.ME(), StringStore.StringTable.Me() },
            { StringStore.StringTable.MF(), StringStore.StringTable.Mf() },
            { StringStore.StringTable.MG(), StringStore.StringTable.Mg() },
            { StringStore.StringTable.MH(), StringStore.StringTable.Mh() },
            { StringStore.StringTable.MI(), StringStore.StringTable.Mi() }
        };
    }
}
