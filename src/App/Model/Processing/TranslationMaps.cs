/*
 * Defines five read-only string-to-string lookup tables and one translator that picks a value by
 * substring match. Each table class wraps a private static Dictionary whose pairs all come from
 * SymbolTable calls made once, when that type is first initialized. Every instance of a table
 * shares that one dictionary and holds no state of its own. The tables overlap heavily:
 * ExtendedMap repeats most of PrimaryMap's pairs, and SecondaryMap, TertiaryMap and CompactMap
 * share a smaller core of pairs. SubstringTranslator does not use the tables; it scans its own
 * nine keys and returns the value of the first key found inside the input, or an empty string.
 */
namespace App.Model.Processing
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Read-only view over 181 pairs. Lookups use the default string comparer, which is ordinal and
    /// case-sensitive, so a key must match exactly. The indexer throws KeyNotFoundException for an
    /// absent key, while TryGetValue and ContainsKey report false. Any write through the
    /// IDictionary interface throws NotSupportedException.
    /// </summary>
    internal class PrimaryMap: ReadOnlyDictionary<string, string>
    {
        /// <summary>
        /// Hands the shared static Entries to ReadOnlyDictionary, which keeps a reference to it
        /// rather than a copy. Every PrimaryMap instance therefore reads the same 181 pairs, and
        /// building one costs only the wrapper. Static field initializers finish before the first
        /// instance constructor runs, so Entries is already filled when this base call reads it.
        /// The cast only names the interface type the base constructor takes.
        /// </summary>
        public PrimaryMap(): base((global::System.Collections.Generic.IDictionary<string, string>)Entries)
        {
        }

        /// <summary>
        /// A collection initializer calls Add once per pair, top to bottom, so every SymbolTable
        /// call here runs once, during type initialization. Add throws if a key is null or equals a
        /// key already added. That exception surfaces as TypeInitializationException on every later
        /// use of PrimaryMap, so a new key must differ from all others in this list. No code in
        /// this file changes the dictionary after it is built.
        /// </summary>
        private static readonly global::System.Collections.Generic.Dictionary<string, string> Entries = new global::System.Collections.Generic.Dictionary<string, string>()
        {
            { SymbolTable.aK(), SymbolTable.ak() },
            { SymbolTable.ab(), SymbolTable.aC() },
            { SymbolTable.ae(), SymbolTable.aF() },
            { SymbolTable.aG(), SymbolTable.ag() },
            { SymbolTable.ad(), SymbolTable.Fo() },
            { SymbolTable.FP(), SymbolTable.Fp() },
            { SymbolTable.FQ(), SymbolTable.Fq() },
            { SymbolTable.FR(), SymbolTable.Fr() },
            { SymbolTable.FS(), SymbolTable.Fs() },
            { SymbolTable.aI(), SymbolTable.ai() },
            { SymbolTable.ac(), SymbolTable.aD() },
            { SymbolTable.aJ(), SymbolTable.aj() },
            { SymbolTable.FT(), SymbolTable.Ft() },
            { SymbolTable.al(), SymbolTable.aM() },
            { SymbolTable.bi(), SymbolTable.bJ() },
            { SymbolTable.FU(), SymbolTable.Fu() },
            { SymbolTable.Bv(), SymbolTable.BW() },
            { SymbolTable.FV(), SymbolTable.Fv() },
            { SymbolTable.FW(), SymbolTable.Fw() },
            { SymbolTable.FX(), SymbolTable.Fx() },
            { SymbolTable.FY(), SymbolTable.Fy() },
            { SymbolTable.Bb(), SymbolTable.BC() },
            { SymbolTable.FZ(), SymbolTable.Fz() },
            { SymbolTable.Bi(), SymbolTable.BJ() },
            { SymbolTable.fA(), SymbolTable.fa() },
            { SymbolTable.fB(), SymbolTable.fb() },
            { SymbolTable.fC(), SymbolTable.fc() },
            { SymbolTable.fD(), SymbolTable.fd() },
            { SymbolTable.Bj(), SymbolTable.BK() },
            { SymbolTable.fE(), SymbolTable.fe() },
            { SymbolTable.Bx(), SymbolTable.BY() },
            { SymbolTable.Bw(), SymbolTable.BX() },
            { SymbolTable.BR(), SymbolTable.Br() },
            { SymbolTable.BO(), SymbolTable.Bo() },
            { SymbolTable.Bf(), SymbolTable.BG() },
            { SymbolTable.fF(), SymbolTable.ff() },
            { SymbolTable.fG(), SymbolTable.fg() },
            { SymbolTable.fH(), SymbolTable.fh() },
            { SymbolTable.fI(), SymbolTable.fi() },
            { SymbolTable.fJ(), SymbolTable.fj() },
            { SymbolTable.fK(), SymbolTable.fk() },
            { SymbolTable.fL(), SymbolTable.fl() },
            { SymbolTable.BN(), SymbolTable.Bn() },
            { SymbolTable.fM(), SymbolTable.fm() },
            { SymbolTable.fN(), SymbolTable.fn() },
            { SymbolTable.fO(), SymbolTable.fo() },
            { SymbolTable.fP(), SymbolTable.fp() },
            { SymbolTable.fQ(), SymbolTable.fq() },
            { SymbolTable.Bg(), SymbolTable.BH() },
            { SymbolTable.fR(), SymbolTable.fr() },
            { SymbolTable.fS(), SymbolTable.fs() },
            { SymbolTable.fT(), SymbolTable.ft() },
            { SymbolTable.Bc(), SymbolTable.BD() },
            { SymbolTable.fU(), SymbolTable.fu() },
            { SymbolTable.Bq(), SymbolTable.fV() },
            { SymbolTable.BQ(), SymbolTable.fv() },
            { SymbolTable.fW(), SymbolTable.fw() },
            { SymbolTable.fX(), SymbolTable.fx() },
            { SymbolTable.fY(), SymbolTable.fy() },
            { SymbolTable.fZ(), SymbolTable.fz() },
            { SymbolTable.GA(), SymbolTable.Ga() },
            { SymbolTable.GB(), SymbolTable.Gb() },
            { SymbolTable.GC(), SymbolTable.Gc() },
            { SymbolTable.GD(), SymbolTable.Gd() },
            { SymbolTable.GE(), SymbolTable.Ge() },
            { SymbolTable.GF(), SymbolTable.Gf() },
            { SymbolTable.GG(), SymbolTable.Gg() },
            { SymbolTable.GH(), SymbolTable.Gh() },
            { SymbolTable.GI(), SymbolTable.Gi() },
            { SymbolTable.GJ(), SymbolTable.Gj() },
            { SymbolTable.GK(), SymbolTable.Gk() },
            { SymbolTable.bj(), SymbolTable.GL() },
            { SymbolTable.Gl(), SymbolTable.GM() },
            { SymbolTable.Gm(), SymbolTable.GN() },
            { SymbolTable.Gn(), SymbolTable.GO() },
            { SymbolTable.Go(), SymbolTable.GP() },
            { SymbolTable.Gp(), SymbolTable.GQ() },
            { SymbolTable.Gq(), SymbolTable.GR() },
            { SymbolTable.Gr(), SymbolTable.GS() },
            { SymbolTable.Bd(), SymbolTable.BE() },
            { SymbolTable.Be(), SymbolTable.BF() },
            { SymbolTable.Gs(), SymbolTable.GT() },
            { SymbolTable.am(), SymbolTable.aN() },
            { SymbolTable.an(), SymbolTable.aO() },
            { SymbolTable.ao(), SymbolTable.aP() },
            { SymbolTable.ap(), SymbolTable.aQ() },
            { SymbolTable.aq(), SymbolTable.aR() },
            { SymbolTable.ar(), SymbolTable.aS() },
            { SymbolTable.@as(), SymbolTable.aT() },
            { SymbolTable.at(), SymbolTable.aU() },
            { SymbolTable.au(), SymbolTable.aV() },
            { SymbolTable.av(), SymbolTable.aW() },
            { SymbolTable.aw(), SymbolTable.aX() },
            { SymbolTable.ax(), SymbolTable.aY() },
            { SymbolTable.ay(), SymbolTable.aZ() },
            { SymbolTable.az(), SymbolTable.BA() },
            { SymbolTable.BP(), SymbolTable.Bp() },
            { SymbolTable.Gt(), SymbolTable.GU() },
            { SymbolTable.Gu(), SymbolTable.GV() },
            { SymbolTable.BT(), SymbolTable.Gv() },
            { SymbolTable.GW(), SymbolTable.Gw() },
            { SymbolTable.GX(), SymbolTable.Gx() },
            { SymbolTable.GY(), SymbolTable.Gy() },
            { SymbolTable.GZ(), SymbolTable.Gz() },
            { SymbolTable.gA(), SymbolTable.ga() },
            { SymbolTable.By(), SymbolTable.BZ() },
            { SymbolTable.bb(), SymbolTable.bC() },
            { SymbolTable.gB(), SymbolTable.gb() },
            { SymbolTable.bn(), SymbolTable.gC() },
            { SymbolTable.Ba(), SymbolTable.BB() },
            { SymbolTable.bO(), SymbolTable.bo() },
            { SymbolTable.bP(), SymbolTable.bp() },
            { SymbolTable.bg(), SymbolTable.bH() },
            { SymbolTable.gc(), SymbolTable.gD() },
            { SymbolTable.bm(), SymbolTable.bN() },
            { SymbolTable.bc(), SymbolTable.bD() },
            { SymbolTable.gd(), SymbolTable.gE() },
            { SymbolTable.ge(), SymbolTable.gF() },
            { SymbolTable.gf(), SymbolTable.gG() },
            { SymbolTable.gg(), SymbolTable.gH() },
            { SymbolTable.gh(), SymbolTable.gI() },
            { SymbolTable.gi(), SymbolTable.gJ() },
            { SymbolTable.gj(), SymbolTable.gK() },
            { SymbolTable.gk(), SymbolTable.gL() },
            { SymbolTable.gl(), SymbolTable.gM() },
            { SymbolTable.gm(), SymbolTable.gN() },
            { SymbolTable.gn(), SymbolTable.gO() },
            { SymbolTable.go(), SymbolTable.gP() },
            { SymbolTable.gp(), SymbolTable.gQ() },
            { SymbolTable.gq(), SymbolTable.gR() },
            { SymbolTable.gr(), SymbolTable.gS() },
            { SymbolTable.gs(), SymbolTable.gT() },
            { SymbolTable.gt(), SymbolTable.gU() },
            { SymbolTable.gu(), SymbolTable.gV() },
            { SymbolTable.Bl(), SymbolTable.BM() },
            { SymbolTable.gv(), SymbolTable.gW() },
            { SymbolTable.gw(), SymbolTable.gX() },
            { SymbolTable.gx(), SymbolTable.gY() },
            { SymbolTable.gy(), SymbolTable.gZ() },
            { SymbolTable.gz(), SymbolTable.HA() },
            { SymbolTable.Ha(), SymbolTable.HB() },
            { SymbolTable.Hb(), SymbolTable.HC() },
            { SymbolTable.Hc(), SymbolTable.HD() },
            { SymbolTable.Hd(), SymbolTable.HE() },
            { SymbolTable.He(), SymbolTable.HF() },
            { SymbolTable.Bu(), SymbolTable.BV() },
            { SymbolTable.Hf(), SymbolTable.HG() },
            { SymbolTable.Hg(), SymbolTable.HH() },
            { SymbolTable.Hh(), SymbolTable.HI() },
            { SymbolTable.bQ(), SymbolTable.bq() },
            { SymbolTable.Hi(), SymbolTable.HJ() },
            { SymbolTable.Bk(), SymbolTable.BL() },
            { SymbolTable.Hj(), SymbolTable.HK() },
            { SymbolTable.be(), SymbolTable.bF() },
            { SymbolTable.bf(), SymbolTable.bG() },
            { SymbolTable.Hk(), SymbolTable.HL() },
            { SymbolTable.Hl(), SymbolTable.HM() },
            { SymbolTable.Hm(), SymbolTable.HN() },
            { SymbolTable.Hn(), SymbolTable.HO() },
            { SymbolTable.Ho(), SymbolTable.HP() },
            { SymbolTable.Bt(), SymbolTable.BU() },
            { SymbolTable.Hp(), SymbolTable.HQ() },
            { SymbolTable.Hq(), SymbolTable.HR() },
            { SymbolTable.Hr(), SymbolTable.HS() },
            { SymbolTable.Hs(), SymbolTable.HT() },
            { SymbolTable.bl(), SymbolTable.bM() },
            { SymbolTable.bL(), SymbolTable.Ht() },
            { SymbolTable.bk(), SymbolTable.HU() },
            { SymbolTable.Hu(), SymbolTable.HV() },
            { SymbolTable.bh(), SymbolTable.bI() },
            { SymbolTable.Hv(), SymbolTable.HW() },
            { SymbolTable.Hw(), SymbolTable.HX() },
            { SymbolTable.Hx(), SymbolTable.HY() },
            { SymbolTable.Hy(), SymbolTable.HZ() },
            { SymbolTable.Hz(), SymbolTable.hA() },
            { SymbolTable.ha(), SymbolTable.hB() },
            { SymbolTable.hb(), SymbolTable.hC() },
            { SymbolTable.hc(), SymbolTable.hD() },
            { SymbolTable.hd(), SymbolTable.hE() },
            { SymbolTable.he(), SymbolTable.hF() },
            { SymbolTable.hf(), SymbolTable.hG() },
        };
    }

    /// <summary>
    /// A 34-pair table with the same shape as PrimaryMap. Fourteen of its keys (FQ, FX, FY, fA, fC,
    /// fM, fP, fQ, GB, GW, Hm, Ho, Hu and Hw) also occur in PrimaryMap with the same value call.
    /// Keys such as hg, hh, hi and the lowercase run from hm to hz occur in neither PrimaryMap nor
    /// ExtendedMap.
    /// </summary>
    internal class SecondaryMap: ReadOnlyDictionary<string, string>
    {
        /// <summary>
        /// Wraps the static Entries without copying it, so all SecondaryMap instances see the same
        /// 34 pairs. The static initializer has already run by the time this constructor reads the
        /// field.
        /// </summary>
        public SecondaryMap(): base((global::System.Collections.Generic.IDictionary<string, string>)Entries)
        {
        }

        /// <summary>
        /// Keys only need to be unique within this table; each class owns a separate dictionary, so
        /// sharing keys with other maps is allowed. Pairs that also appear elsewhere, such as FQ
        /// with Fq or GB with Gb, use the same value call in each map. Changing only one copy would
        /// make the maps return different values for that key. A duplicate or null key here would
        /// throw during type initialization, as in PrimaryMap.
        /// </summary>
        private static readonly global::System.Collections.Generic.Dictionary<string, string> Entries = new global::System.Collections.Generic.Dictionary<string, string>()
        {
            { SymbolTable.hg(), SymbolTable.hH() },
            { SymbolTable.FQ(), SymbolTable.Fq() },
            { SymbolTable.hh(), SymbolTable.hI() },
            { SymbolTable.hi(), SymbolTable.hJ() },
            { SymbolTable.FX(), SymbolTable.Fx() },
            { SymbolTable.FY(), SymbolTable.Fy() },
            { SymbolTable.fA(), SymbolTable.fa() },
            { SymbolTable.fC(), SymbolTable.fc() },
            { SymbolTable.hj(), SymbolTable.hK() },
            { SymbolTable.hk(), SymbolTable.hL() },
            { SymbolTable.fM(), SymbolTable.fm() },
            { SymbolTable.hl(), SymbolTable.hM() },
            { SymbolTable.fP(), SymbolTable.fp() },
            { SymbolTable.fQ(), SymbolTable.fq() },
            { SymbolTable.hm(), SymbolTable.hN() },
            { SymbolTable.hn(), SymbolTable.hO() },
            { SymbolTable.ho(), SymbolTable.hP() },
            { SymbolTable.hp(), SymbolTable.hQ() },
            { SymbolTable.GB(), SymbolTable.Gb() },
            { SymbolTable.hq(), SymbolTable.hR() },
            { SymbolTable.GW(), SymbolTable.Gw() },
            { SymbolTable.hr(), SymbolTable.hS() },
            { SymbolTable.hs(), SymbolTable.hT() },
            { SymbolTable.ht(), SymbolTable.hU() },
            { SymbolTable.hu(), SymbolTable.hV() },
            { SymbolTable.hv(), SymbolTable.hW() },
            { SymbolTable.hw(), SymbolTable.hX() },
            { SymbolTable.hx(), SymbolTable.hY() },
            { SymbolTable.Hm(), SymbolTable.HN() },
            { SymbolTable.hy(), SymbolTable.hZ() },
            { SymbolTable.Ho(), SymbolTable.HP() },
            { SymbolTable.hz(), SymbolTable.IA() },
            { SymbolTable.Hu(), SymbolTable.HV() },
            { SymbolTable.Hw(), SymbolTable.HX() },
        };
    }

    /// <summary>
    /// A 42-pair table. It shares the pairs for Hm, hy, Ho, Hu and Hw with both SecondaryMap and
    /// CompactMap. Keys Ia, Ic, Id, Ie and Ij appear in no other map in this file.
    /// </summary>
    internal class TertiaryMap: ReadOnlyDictionary<string, string>
    {
        /// <summary>
        /// Like the other maps, this passes the one static dictionary to the base wrapper. Every
        /// TertiaryMap reads the same 42 pairs and adds no state.
        /// </summary>
        public TertiaryMap(): base((global::System.Collections.Generic.IDictionary<string, string>)Entries)
        {
        }

        /// <summary>
        /// Lookup results do not depend on the order of these lines; order only shows when the map
        /// is enumerated. As a traced example, looking up the key that SymbolTable.GB() returned
        /// during initialization yields the value SymbolTable.Gb() returned then. The same GB-to-Gb
        /// pair sits in PrimaryMap, SecondaryMap, ExtendedMap and CompactMap.
        /// </summary>
        private static readonly global::System.Collections.Generic.Dictionary<string, string> Entries = new global::System.Collections.Generic.Dictionary<string, string>()
        {
            { SymbolTable.FU(), SymbolTable.Fu() },
            { SymbolTable.Bv(), SymbolTable.BW() },
            { SymbolTable.FX(), SymbolTable.Fx() },
            { SymbolTable.FY(), SymbolTable.Fy() },
            { SymbolTable.fA(), SymbolTable.fa() },
            { SymbolTable.fC(), SymbolTable.fc() },
            { SymbolTable.Ia(), SymbolTable.IB() },
            { SymbolTable.fF(), SymbolTable.ff() },
            { SymbolTable.fJ(), SymbolTable.fj() },
            { SymbolTable.fM(), SymbolTable.fm() },
            { SymbolTable.hl(), SymbolTable.hM() },
            { SymbolTable.fP(), SymbolTable.fp() },
            { SymbolTable.fQ(), SymbolTable.fq() },
            { SymbolTable.fS(), SymbolTable.fs() },
            { SymbolTable.Ib(), SymbolTable.IC() },
            { SymbolTable.hm(), SymbolTable.hN() },
            { SymbolTable.hn(), SymbolTable.hO() },
            { SymbolTable.Ic(), SymbolTable.ID() },
            { SymbolTable.GB(), SymbolTable.Gb() },
            { SymbolTable.Id(), SymbolTable.IE() },
            { SymbolTable.gd(), SymbolTable.gE() },
            { SymbolTable.gh(), SymbolTable.gI() },
            { SymbolTable.gj(), SymbolTable.gK() },
            { SymbolTable.gk(), SymbolTable.gL() },
            { SymbolTable.gl(), SymbolTable.gM() },
            { SymbolTable.gm(), SymbolTable.gN() },
            { SymbolTable.gs(), SymbolTable.gT() },
            { SymbolTable.Ie(), SymbolTable.IF() },
            { SymbolTable.hw(), SymbolTable.hX() },
            { SymbolTable.If(), SymbolTable.IG() },
            { SymbolTable.Ha(), SymbolTable.HB() },
            { SymbolTable.Ig(), SymbolTable.IH() },
            { SymbolTable.Ih(), SymbolTable.II() },
            { SymbolTable.Ii(), SymbolTable.IJ() },
            { SymbolTable.hx(), SymbolTable.hY() },
            { SymbolTable.Ij(), SymbolTable.IK() },
            { SymbolTable.Hm(), SymbolTable.HN() },
            { SymbolTable.hy(), SymbolTable.hZ() },
            { SymbolTable.Ho(), SymbolTable.HP() },
            { SymbolTable.Ik(), SymbolTable.IL() },
            { SymbolTable.Hu(), SymbolTable.HV() },
            { SymbolTable.Hw(), SymbolTable.HX() },
        };
    }

    /// <summary>
    /// A 187-pair table that follows PrimaryMap's list in the same order, minus four keys (fE, fF,
    /// fX and GB). It adds ten keys, Il through Iu, paired with IM through IV, so Il with IM and Iu
    /// with IV. The count works out as 181 - 4 + 10 = 187. A lookup for GB therefore fails here,
    /// though it succeeds in PrimaryMap.
    /// </summary>
    internal class ExtendedMap: ReadOnlyDictionary<string, string>
    {
        /// <summary>
        /// Wraps the static Entries by reference. Every ExtendedMap instance shares the same 187
        /// pairs, which are filled before this runs.
        /// </summary>
        public ExtendedMap(): base((global::System.Collections.Generic.IDictionary<string, string>)Entries)
        {
        }

        /// <summary>
        /// This dictionary is separate from PrimaryMap's, even where the lines match. Editing a
        /// shared pair in one list leaves the other unchanged, so both lists must be kept in step
        /// by hand. The added I-pairs sit at several places in the list, for example Il after fH
        /// and Iu before hf. A duplicate or null key anywhere here makes ExtendedMap fail at type
        /// initialization.
        /// </summary>
        private static readonly global::System.Collections.Generic.Dictionary<string, string> Entries = new global::System.Collections.Generic.Dictionary<string, string>()
        {
            { SymbolTable.aK(), SymbolTable.ak() },
            { SymbolTable.ab(), SymbolTable.aC() },
            { SymbolTable.ae(), SymbolTable.aF() },
            { SymbolTable.aG(), SymbolTable.ag() },
            { SymbolTable.ad(), SymbolTable.Fo() },
            { SymbolTable.FP(), SymbolTable.Fp() },
            { SymbolTable.FQ(), SymbolTable.Fq() },
            { SymbolTable.FR(), SymbolTable.Fr() },
            { SymbolTable.FS(), SymbolTable.Fs() },
            { SymbolTable.aI(), SymbolTable.ai() },
            { SymbolTable.ac(), SymbolTable.aD() },
            { SymbolTable.aJ(), SymbolTable.aj() },
            { SymbolTable.FT(), SymbolTable.Ft() },
            { SymbolTable.al(), SymbolTable.aM() },
            { SymbolTable.bi(), SymbolTable.bJ() },
            { SymbolTable.FU(), SymbolTable.Fu() },
            { SymbolTable.Bv(), SymbolTable.BW() },
            { SymbolTable.FV(), SymbolTable.Fv() },
            { SymbolTable.FW(), SymbolTable.Fw() },
            { SymbolTable.FX(), SymbolTable.Fx() },
            { SymbolTable.FY(), SymbolTable.Fy() },
            { SymbolTable.Bb(), SymbolTable.BC() },
            { SymbolTable.FZ(), SymbolTable.Fz() },
            { SymbolTable.Bi(), SymbolTable.BJ() },
            { SymbolTable.fA(), SymbolTable.fa() },
            { SymbolTable.fB(), SymbolTable.fb() },
            { SymbolTable.fC(), SymbolTable.fc() },
            { SymbolTable.fD(), SymbolTable.fd() },
            { SymbolTable.Bj(), SymbolTable.BK() },
            { SymbolTable.Bx(), SymbolTable.BY() },
            { SymbolTable.Bw(), SymbolTable.BX() },
            { SymbolTable.BR(), SymbolTable.Br() },
            { SymbolTable.BO(), SymbolTable.Bo() },
            { SymbolTable.Bf(), SymbolTable.BG() },
            { SymbolTable.fG(), SymbolTable.fg() },
            { SymbolTable.fH(), SymbolTable.fh() },
            { SymbolTable.Il(), SymbolTable.IM() },
            { SymbolTable.fI(), SymbolTable.fi() },
            { SymbolTable.fJ(), SymbolTable.fj() },
            { SymbolTable.fK(), SymbolTable.fk() },
            { SymbolTable.fL(), SymbolTable.fl() },
            { SymbolTable.BN(), SymbolTable.Bn() },
            { SymbolTable.fM(), SymbolTable.fm() },
            { SymbolTable.fN(), SymbolTable.fn() },
            { SymbolTable.fO(), SymbolTable.fo() },
            { SymbolTable.fP(), SymbolTable.fp() },
            { SymbolTable.fQ(), SymbolTable.fq() },
            { SymbolTable.Im(), SymbolTable.IN() },
            { SymbolTable.Bg(), SymbolTable.BH() },
            { SymbolTable.fR(), SymbolTable.fr() },
            { SymbolTable.In(), SymbolTable.IO() },
            { SymbolTable.fS(), SymbolTable.fs() },
            { SymbolTable.fT(), SymbolTable.ft() },
            { SymbolTable.Bc(), SymbolTable.BD() },
            { SymbolTable.fU(), SymbolTable.fu() },
            { SymbolTable.Bq(), SymbolTable.fV() },
            { SymbolTable.BQ(), SymbolTable.fv() },
            { SymbolTable.fW(), SymbolTable.fw() },
            { SymbolTable.fY(), SymbolTable.fy() },
            { SymbolTable.fZ(), SymbolTable.fz() },
            { SymbolTable.GA(), SymbolTable.Ga() },
            { SymbolTable.GC(), SymbolTable.Gc() },
            { SymbolTable.GD(), SymbolTable.Gd() },
            { SymbolTable.GE(), SymbolTable.Ge() },
            { SymbolTable.GF(), SymbolTable.Gf() },
            { SymbolTable.GG(), SymbolTable.Gg() },
            { SymbolTable.GH(), SymbolTable.Gh() },
            { SymbolTable.GI(), SymbolTable.Gi() },
            { SymbolTable.GJ(), SymbolTable.Gj() },
            { SymbolTable.GK(), SymbolTable.Gk() },
            { SymbolTable.bj(), SymbolTable.GL() },
            { SymbolTable.Gl(), SymbolTable.GM() },
            { SymbolTable.Gm(), SymbolTable.GN() },
            { SymbolTable.Gn(), SymbolTable.GO() },
            { SymbolTable.Io(), SymbolTable.IP() },
            { SymbolTable.Go(), SymbolTable.GP() },
            { SymbolTable.Gp(), SymbolTable.GQ() },
            { SymbolTable.Gq(), SymbolTable.GR() },
            { SymbolTable.Gr(), SymbolTable.GS() },
            { SymbolTable.Bd(), SymbolTable.BE() },
            { SymbolTable.Be(), SymbolTable.BF() },
            { SymbolTable.Gs(), SymbolTable.GT() },
            { SymbolTable.am(), SymbolTable.aN() },
            { SymbolTable.an(), SymbolTable.aO() },
            { SymbolTable.ao(), SymbolTable.aP() },
            { SymbolTable.ap(), SymbolTable.aQ() },
            { SymbolTable.aq(), SymbolTable.aR() },
            { SymbolTable.ar(), SymbolTable.aS() },
            { SymbolTable.@as(), SymbolTable.aT() },
            { SymbolTable.at(), SymbolTable.aU() },
            { SymbolTable.au(), SymbolTable.aV() },
            { SymbolTable.av(), SymbolTable.aW() },
            { SymbolTable.aw(), SymbolTable.aX() },
            { SymbolTable.ax(), SymbolTable.aY() },
            { SymbolTable.ay(), SymbolTable.aZ() },
            { SymbolTable.az(), SymbolTable.BA() },
            { SymbolTable.BP(), SymbolTable.Bp() },
            { SymbolTable.Gt(), SymbolTable.GU() },
            { SymbolTable.Gu(), SymbolTable.GV() },
            { SymbolTable.BT(), SymbolTable.Gv() },
            { SymbolTable.GW(), SymbolTable.Gw() },
            { SymbolTable.GX(), SymbolTable.Gx() },
            { SymbolTable.GY(), SymbolTable.Gy() },
            { SymbolTable.Ip(), SymbolTable.IQ() },
            { SymbolTable.Iq(), SymbolTable.IR() },
            { SymbolTable.GZ(), SymbolTable.Gz() },
            { SymbolTable.gA(), SymbolTable.ga() },
            { SymbolTable.By(), SymbolTable.BZ() },
            { SymbolTable.bb(), SymbolTable.bC() },
            { SymbolTable.gB(), SymbolTable.gb() },
            { SymbolTable.bn(), SymbolTable.gC() },
            { SymbolTable.Ba(), SymbolTable.BB() },
            { SymbolTable.bO(), SymbolTable.bo() },
            { SymbolTable.bP(), SymbolTable.bp() },
            { SymbolTable.bg(), SymbolTable.bH() },
            { SymbolTable.gc(), SymbolTable.gD() },
            { SymbolTable.bm(), SymbolTable.bN() },
            { SymbolTable.bc(), SymbolTable.bD() },
            { SymbolTable.gd(), SymbolTable.gE() },
            { SymbolTable.ge(), SymbolTable.gF() },
            { SymbolTable.gf(), SymbolTable.gG() },
            { SymbolTable.gg(), SymbolTable.gH() },
            { SymbolTable.gh(), SymbolTable.gI() },
            { SymbolTable.gi(), SymbolTable.gJ() },
            { SymbolTable.gj(), SymbolTable.gK() },
            { SymbolTable.gk(), SymbolTable.gL() },
            { SymbolTable.gl(), SymbolTable.gM() },
            { SymbolTable.gm(), SymbolTable.gN() },
            { SymbolTable.gn(), SymbolTable.gO() },
            { SymbolTable.go(), SymbolTable.gP() },
            { SymbolTable.gp(), SymbolTable.gQ() },
            { SymbolTable.gq(), SymbolTable.gR() },
            { SymbolTable.gr(), SymbolTable.gS() },
            { SymbolTable.gs(), SymbolTable.gT() },
            { SymbolTable.gt(), SymbolTable.gU() },
            { SymbolTable.gu(), SymbolTable.gV() },
            { SymbolTable.Bl(), SymbolTable.BM() },
            { SymbolTable.Ir(), SymbolTable.IS() },
            { SymbolTable.Is(), SymbolTable.IT() },
            { SymbolTable.gv(), SymbolTable.gW() },
            { SymbolTable.gw(), SymbolTable.gX() },
            { SymbolTable.gx(), SymbolTable.gY() },
            { SymbolTable.gy(), SymbolTable.gZ() },
            { SymbolTable.gz(), SymbolTable.HA() },
            { SymbolTable.Ha(), SymbolTable.HB() },
            { SymbolTable.Hb(), SymbolTable.HC() },
            { SymbolTable.Hc(), SymbolTable.HD() },
            { SymbolTable.Hd(), SymbolTable.HE() },
            { SymbolTable.He(), SymbolTable.HF() },
            { SymbolTable.Bu(), SymbolTable.BV() },
            { SymbolTable.Hf(), SymbolTable.HG() },
            { SymbolTable.Hg(), SymbolTable.HH() },
            { SymbolTable.Hh(), SymbolTable.HI() },
            { SymbolTable.bQ(), SymbolTable.bq() },
            { SymbolTable.Hi(), SymbolTable.HJ() },
            { SymbolTable.Bk(), SymbolTable.BL() },
            { SymbolTable.Hj(), SymbolTable.HK() },
            { SymbolTable.be(), SymbolTable.bF() },
            { SymbolTable.bf(), SymbolTable.bG() },
            { SymbolTable.Hk(), SymbolTable.HL() },
            { SymbolTable.Hl(), SymbolTable.HM() },
            { SymbolTable.Hm(), SymbolTable.HN() },
            { SymbolTable.Hn(), SymbolTable.HO() },
            { SymbolTable.Ho(), SymbolTable.HP() },
            { SymbolTable.Bt(), SymbolTable.BU() },
            { SymbolTable.Hp(), SymbolTable.HQ() },
            { SymbolTable.Hq(), SymbolTable.HR() },
            { SymbolTable.Hr(), SymbolTable.HS() },
            { SymbolTable.Hs(), SymbolTable.HT() },
            { SymbolTable.bl(), SymbolTable.bM() },
            { SymbolTable.bL(), SymbolTable.Ht() },
            { SymbolTable.bk(), SymbolTable.HU() },
            { SymbolTable.Hu(), SymbolTable.HV() },
            { SymbolTable.bh(), SymbolTable.bI() },
            { SymbolTable.Hv(), SymbolTable.HW() },
            { SymbolTable.Hw(), SymbolTable.HX() },
            { SymbolTable.Hx(), SymbolTable.HY() },
            { SymbolTable.Hy(), SymbolTable.HZ() },
            { SymbolTable.Hz(), SymbolTable.hA() },
            { SymbolTable.ha(), SymbolTable.hB() },
            { SymbolTable.hb(), SymbolTable.hC() },
            { SymbolTable.hc(), SymbolTable.hD() },
            { SymbolTable.It(), SymbolTable.IU() },
            { SymbolTable.hd(), SymbolTable.hE() },
            { SymbolTable.he(), SymbolTable.hF() },
            { SymbolTable.Iu(), SymbolTable.IV() },
            { SymbolTable.hf(), SymbolTable.hG() },
        };
    }

    /// <summary>
    /// A 39-pair table closest to TertiaryMap. It drops Ia, fF, Ic, Id, Ie and Ij from that list
    /// and adds Bq (paired with fV), GW (with Gw) and bL (with Ht), giving 42 - 6 + 3 = 39. Its Bq
    /// and bL pairs match the ones in PrimaryMap and ExtendedMap.
    /// </summary>
    internal class CompactMap: ReadOnlyDictionary<string, string>
    {
        /// <summary>
        /// Passes the static dictionary to the read-only base, so instances are cheap views over
        /// one shared set of 39 pairs.
        /// </summary>
        public CompactMap(): base((global::System.Collections.Generic.IDictionary<string, string>)Entries)
        {
        }

        /// <summary>
        /// The SymbolTable calls run once, when CompactMap's type is first initialized. The results
        /// are stored, and the calls are not repeated on each lookup. A key equal to an earlier
        /// one, or a null key, throws from Add and leaves the type unusable.
        /// </summary>
        private static readonly global::System.Collections.Generic.Dictionary<string, string> Entries = new global::System.Collections.Generic.Dictionary<string, string>()
        {
            { SymbolTable.FU(), SymbolTable.Fu() },
            { SymbolTable.Bv(), SymbolTable.BW() },
            { SymbolTable.FX(), SymbolTable.Fx() },
            { SymbolTable.FY(), SymbolTable.Fy() },
            { SymbolTable.fA(), SymbolTable.fa() },
            { SymbolTable.fC(), SymbolTable.fc() },
            { SymbolTable.fJ(), SymbolTable.fj() },
            { SymbolTable.fM(), SymbolTable.fm() },
            { SymbolTable.hl(), SymbolTable.hM() },
            { SymbolTable.fP(), SymbolTable.fp() },
            { SymbolTable.fQ(), SymbolTable.fq() },
            { SymbolTable.fS(), SymbolTable.fs() },
            { SymbolTable.Bq(), SymbolTable.fV() },
            { SymbolTable.Ib(), SymbolTable.IC() },
            { SymbolTable.hm(), SymbolTable.hN() },
            { SymbolTable.hn(), SymbolTable.hO() },
            { SymbolTable.GB(), SymbolTable.Gb() },
            { SymbolTable.GW(), SymbolTable.Gw() },
            { SymbolTable.gd(), SymbolTable.gE() },
            { SymbolTable.gh(), SymbolTable.gI() },
            { SymbolTable.gj(), SymbolTable.gK() },
            { SymbolTable.gk(), SymbolTable.gL() },
            { SymbolTable.gl(), SymbolTable.gM() },
            { SymbolTable.gm(), SymbolTable.gN() },
            { SymbolTable.gs(), SymbolTable.gT() },
            { SymbolTable.hw(), SymbolTable.hX() },
            { SymbolTable.If(), SymbolTable.IG() },
            { SymbolTable.Ha(), SymbolTable.HB() },
            { SymbolTable.Ig(), SymbolTable.IH() },
            { SymbolTable.Ih(), SymbolTable.II() },
            { SymbolTable.Ii(), SymbolTable.IJ() },
            { SymbolTable.hx(), SymbolTable.hY() },
            { SymbolTable.Hm(), SymbolTable.HN() },
            { SymbolTable.hy(), SymbolTable.hZ() },
            { SymbolTable.Ho(), SymbolTable.HP() },
            { SymbolTable.Ik(), SymbolTable.IL() },
            { SymbolTable.bL(), SymbolTable.Ht() },
            { SymbolTable.Hu(), SymbolTable.HV() },
            { SymbolTable.Hw(), SymbolTable.HX() },
        };
    }

    /// <summary>
    /// Holds no instance state. Its terms live in a static dictionary shared by every instance, and
    /// Translate only reads it, so one instance serves as well as many.
    /// </summary>
    internal class SubstringTranslator
    {
        /// <summary>
        /// Returns the value of the first key, in the order Terms enumerates its keys, that occurs
        /// anywhere inside text; with no match it returns string.Empty. Nothing in text is
        /// replaced, and the result is only the stored value. A null text throws
        /// NullReferenceException at the first Contains call, because Terms is never empty.
        /// </summary>
        public string Translate(string text)
        {
            // Dictionary enumeration order is not part of its contract, so when text holds two
            // keys, that order decides the winner. For illustration, if a key "ab" were enumerated
            // before a key "b", the text "cab" would return the value for "ab", and "b" would
            // never be tested. Each call scans at most nine keys.
            foreach (var key in Terms.Keys)
            {
                // string.Contains(string) compares ordinally and is case-sensitive, so the key's
                // exact characters must appear somewhere in text, at any position.
                if (text.Contains(key))
                {
                    // Returns on the first hit, which ends the scan, so later keys are never
                    // checked. The value is read through a second lookup by the same key. For
                    // these entries it is what the key's own SymbolTable call returned during
                    // initialization.
                    return Terms[key];
                }
            }

            // string.Empty, not null, signals that no key matched, so callers can test the
            // result's length without a null check. A caller cannot tell this case apart from a
            // match whose stored value is empty.
            return string.Empty;
        }

        /// <summary>
        /// Each pair uses the same SymbolTable call for its key and its value, so both sides are
        /// set from one call's result at type initialization. Add throws on a key equal to an
        /// earlier one. That would stop SubstringTranslator from loading at all.
        /// </summary>
        private static readonly global::System.Collections.Generic.Dictionary<string, string> Terms = new global::System.Collections.Generic.Dictionary<string, string>()
        {
            { SymbolTable.Iv(), SymbolTable.Iv() },
            { SymbolTable.IW(), SymbolTable.IW() },
            { SymbolTable.Iw(), SymbolTable.Iw() },
            { SymbolTable.IX(), SymbolTable.IX() },
            { SymbolTable.Ix(), SymbolTable.Ix() },
            { SymbolTable.IY(), SymbolTable.IY() },
            { SymbolTable.Iy(), SymbolTable.Iy() },
            { SymbolTable.IZ(), SymbolTable.IZ() },
            { SymbolTable.Iz(), SymbolTable.Iz() },
        };
    }
}
