/*
 * Holds fixed lookup tables built from ra.SymbolTable calls: four string-to-string maps and
 * TopolKindLookup, which maps a string to an a.av value. Each table is filled once per type by its
 * static initializer, which runs before any instance constructor of that type. ParameterNameMap,
 * AliasNameMap, UnitNameMap and PropertyNameMap each pass their own private static dictionary to
 * the ReadOnlyDictionary base, so every instance of one class reads the same entries and none can
 * add or remove any. TopolKindLookup keeps its table private and exposes only Find, which turns a
 * missing key into a.av.UnknownObject instead of an exception.
 */
using NLog;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace App.Model.Names
{
    /// <summary>
    /// Read-only map from one SymbolTable string to another. Several entries take key and value
    /// from the same call (cU(), cv(), cW(), cw(), cX(), and the run from ci() through ER()), so
    /// looking those keys up returns the key unchanged. The ci() and ch() entries use values
    /// produced by the cI() and cH() entries as keys and map them to themselves.
    /// </summary>
    internal class ParameterNameMap : ReadOnlyDictionary<string, string>
    {
        /// <summary>
        /// _parameterSwitch is declared below but is already filled here, because static
        /// initializers finish before the first instance constructor runs. ReadOnlyDictionary wraps
        /// the given dictionary without copying it; its indexer throws KeyNotFoundException for an
        /// absent key, while TryGetValue returns false.
        /// </summary>
        public ParameterNameMap() : base(_parameterSwitch)
        {
        }

        /// <summary>
        /// Keys must be pairwise distinct: the collection initializer calls Add for each entry, and
        /// a repeated key throws ArgumentException inside the static initializer, which the runtime
        /// reports as TypeInitializationException on first use of ParameterNameMap and on every
        /// later attempt. Lookups use the default ordinal, case-sensitive string comparison, so
        /// keys that differ only in letter case are separate entries.
        /// </summary>
        private static readonly Dictionary<string, string> _parameterSwitch = new Dictionary<string, string>
        {
            { ra.SymbolTable.bR(), ra.SymbolTable.br() },
            { ra.SymbolTable.bS(), ra.SymbolTable.bs() },
            { ra.SymbolTable.bT(), ra.SymbolTable.bt() },
            { ra.SymbolTable.bU(), ra.SymbolTable.bu() },
            { ra.SymbolTable.bV(), ra.SymbolTable.bv() },
            { ra.SymbolTable.bW(), ra.SymbolTable.bw() },
            { ra.SymbolTable.bX(), ra.SymbolTable.bx() },
            { ra.SymbolTable.bY(), ra.SymbolTable.by() },
            { ra.SymbolTable.bZ(), ra.SymbolTable.bz() },
            { ra.SymbolTable.CA(), ra.SymbolTable.Ca() },
            { ra.SymbolTable.CB(), ra.SymbolTable.Cb() },
            { ra.SymbolTable.CC(), ra.SymbolTable.Cc() },
            { ra.SymbolTable.CD(), ra.SymbolTable.Cd() },
            { ra.SymbolTable.CE(), ra.SymbolTable.Ce() },
            { ra.SymbolTable.CF(), ra.SymbolTable.Cf() },
            { ra.SymbolTable.CG(), ra.SymbolTable.Cg() },
            { ra.SymbolTable.CH(), ra.SymbolTable.Ch() },
            { ra.SymbolTable.CI(), ra.SymbolTable.Ci() },
            { ra.SymbolTable.CJ(), ra.SymbolTable.Cj() },
            { ra.SymbolTable.CK(), ra.SymbolTable.Ck() },
            { ra.SymbolTable.CL(), ra.SymbolTable.Cl() },
            { ra.SymbolTable.CM(), ra.SymbolTable.Cm() },
            { ra.SymbolTable.CN(), ra.SymbolTable.Cn() },
            { ra.SymbolTable.CO(), ra.SymbolTable.Co() },
            { ra.SymbolTable.CP(), ra.SymbolTable.Cp() },
            { ra.SymbolTable.CQ(), ra.SymbolTable.Cq() },
            { ra.SymbolTable.CR(), ra.SymbolTable.Cr() },
            { ra.SymbolTable.CS(), ra.SymbolTable.Cs() },
            { ra.SymbolTable.CT(), ra.SymbolTable.Ct() },
            { ra.SymbolTable.CU(), ra.SymbolTable.Cu() },
            { ra.SymbolTable.CV(), ra.SymbolTable.Cv() },
            { ra.SymbolTable.CW(), ra.SymbolTable.Cw() },
            { ra.SymbolTable.CX(), ra.SymbolTable.Cx() },
            { ra.SymbolTable.CY(), ra.SymbolTable.Cy() },
            { ra.SymbolTable.CZ(), ra.SymbolTable.Cz() },
            { ra.SymbolTable.cA(), ra.SymbolTable.ca() },
            { ra.SymbolTable.cB(), ra.SymbolTable.cb() },
            { ra.SymbolTable.cC(), ra.SymbolTable.cc() },
            { ra.SymbolTable.cD(), ra.SymbolTable.cd() },
            { ra.SymbolTable.cE(), ra.SymbolTable.ce() },
            { ra.SymbolTable.cF(), ra.SymbolTable.cf() },
            { ra.SymbolTable.cG(), ra.SymbolTable.cg() },
            { ra.SymbolTable.cH(), ra.SymbolTable.ch() },
            { ra.SymbolTable.cI(), ra.SymbolTable.ci() },
            { ra.SymbolTable.cJ(), ra.SymbolTable.cj() },
            { ra.SymbolTable.cK(), ra.SymbolTable.ck() },
            { ra.SymbolTable.cL(), ra.SymbolTable.cl() },
            { ra.SymbolTable.cM(), ra.SymbolTable.cm() },
            { ra.SymbolTable.cN(), ra.SymbolTable.cn() },
            { ra.SymbolTable.cO(), ra.SymbolTable.co() },
            { ra.SymbolTable.cP(), ra.SymbolTable.cp() },
            { ra.SymbolTable.cQ(), ra.SymbolTable.cq() },
            { ra.SymbolTable.cR(), ra.SymbolTable.cr() },
            { ra.SymbolTable.cS(), ra.SymbolTable.cs() },
            { ra.SymbolTable.cT(), ra.SymbolTable.ct() },
            { ra.SymbolTable.cU(), ra.SymbolTable.cU() },
            { ra.SymbolTable.cu(), ra.SymbolTable.cV() },
            { ra.SymbolTable.cv(), ra.SymbolTable.cv() },
            { ra.SymbolTable.cW(), ra.SymbolTable.cW() },
            { ra.SymbolTable.cw(), ra.SymbolTable.cw() },
            { ra.SymbolTable.cX(), ra.SymbolTable.cX() },
            { ra.SymbolTable.cx(), ra.SymbolTable.cY() },
            { ra.SymbolTable.cy(), ra.SymbolTable.cZ() },
            { ra.SymbolTable.cz(), ra.SymbolTable.DA() },
            { ra.SymbolTable.Da(), ra.SymbolTable.DB() },
            { ra.SymbolTable.Db(), ra.SymbolTable.DC() },
            { ra.SymbolTable.Dc(), ra.SymbolTable.DD() },
            { ra.SymbolTable.Dd(), ra.SymbolTable.DE() },
            { ra.SymbolTable.De(), ra.SymbolTable.DF() },
            { ra.SymbolTable.Df(), ra.SymbolTable.DG() },
            { ra.SymbolTable.Dg(), ra.SymbolTable.DH() },
            { ra.SymbolTable.Dh(), ra.SymbolTable.DI() },
            { ra.SymbolTable.Di(), ra.SymbolTable.DJ() },
            { ra.SymbolTable.Dj(), ra.SymbolTable.DK() },
            { ra.SymbolTable.Dk(), ra.SymbolTable.DL() },
            { ra.SymbolTable.Dl(), ra.SymbolTable.DM() },
            { ra.SymbolTable.Dm(), ra.SymbolTable.DN() },
            { ra.SymbolTable.Dn(), ra.SymbolTable.DO() },
            { ra.SymbolTable.Do(), ra.SymbolTable.DP() },
            { ra.SymbolTable.Dp(), ra.SymbolTable.DQ() },
            { ra.SymbolTable.Dq(), ra.SymbolTable.DR() },
            { ra.SymbolTable.Dr(), ra.SymbolTable.DS() },
            { ra.SymbolTable.Ds(), ra.SymbolTable.DT() },
            { ra.SymbolTable.Dt(), ra.SymbolTable.DU() },
            { ra.SymbolTable.Du(), ra.SymbolTable.DV() },
            { ra.SymbolTable.Dv(), ra.SymbolTable.DW() },
            { ra.SymbolTable.Dw(), ra.SymbolTable.DX() },
            { ra.SymbolTable.Dx(), ra.SymbolTable.DY() },
            { ra.SymbolTable.Dy(), ra.SymbolTable.DZ() },
            { ra.SymbolTable.Dz(), ra.SymbolTable.dA() },
            { ra.SymbolTable.da(), ra.SymbolTable.dB() },
            { ra.SymbolTable.db(), ra.SymbolTable.dC() },
            { ra.SymbolTable.dc(), ra.SymbolTable.dD() },
            { ra.SymbolTable.dd(), ra.SymbolTable.dE() },
            { ra.SymbolTable.de(), ra.SymbolTable.dF() },
            { ra.SymbolTable.df(), ra.SymbolTable.dG() },
            { ra.SymbolTable.dg(), ra.SymbolTable.dH() },
            { ra.SymbolTable.dh(), ra.SymbolTable.dI() },
            { ra.SymbolTable.di(), ra.SymbolTable.dJ() },
            { ra.SymbolTable.dj(), ra.SymbolTable.dK() },
            { ra.SymbolTable.dk(), ra.SymbolTable.dL() },
            { ra.SymbolTable.dl(), ra.SymbolTable.dM() },
            { ra.SymbolTable.dm(), ra.SymbolTable.dN() },
            { ra.SymbolTable.dn(), ra.SymbolTable.dO() },
            { ra.SymbolTable.@do(), ra.SymbolTable.dP() },
            { ra.SymbolTable.dp(), ra.SymbolTable.dQ() },
            { ra.SymbolTable.dq(), ra.SymbolTable.dR() },
            { ra.SymbolTable.dr(), ra.SymbolTable.dS() },
            { ra.SymbolTable.ds(), ra.SymbolTable.dT() },
            { ra.SymbolTable.dt(), ra.SymbolTable.dU() },
            { ra.SymbolTable.du(), ra.SymbolTable.dV() },
            { ra.SymbolTable.dv(), ra.SymbolTable.dW() },
            { ra.SymbolTable.dw(), ra.SymbolTable.dX() },
            { ra.SymbolTable.dx(), ra.SymbolTable.dY() },
            { ra.SymbolTable.dy(), ra.SymbolTable.dZ() },
            { ra.SymbolTable.dz(), ra.SymbolTable.EA() },
            { ra.SymbolTable.Ea(), ra.SymbolTable.EB() },
            { ra.SymbolTable.Eb(), ra.SymbolTable.EC() },
            { ra.SymbolTable.Ec(), ra.SymbolTable.ED() },
            { ra.SymbolTable.Ed(), ra.SymbolTable.EE() },
            { ra.SymbolTable.Ee(), ra.SymbolTable.EF() },
            { ra.SymbolTable.ci(), ra.SymbolTable.ci() },
            { ra.SymbolTable.ch(), ra.SymbolTable.ch() },
            { ra.SymbolTable.Ef(), ra.SymbolTable.Ef() },
            { ra.SymbolTable.EG(), ra.SymbolTable.EG() },
            { ra.SymbolTable.Eg(), ra.SymbolTable.Eg() },
            { ra.SymbolTable.EH(), ra.SymbolTable.EH() },
            { ra.SymbolTable.Eh(), ra.SymbolTable.Eh() },
            { ra.SymbolTable.EI(), ra.SymbolTable.EI() },
            { ra.SymbolTable.Ei(), ra.SymbolTable.Ei() },
            { ra.SymbolTable.EJ(), ra.SymbolTable.EJ() },
            { ra.SymbolTable.Ej(), ra.SymbolTable.Ej() },
            { ra.SymbolTable.EK(), ra.SymbolTable.EK() },
            { ra.SymbolTable.Ek(), ra.SymbolTable.Ek() },
            { ra.SymbolTable.EL(), ra.SymbolTable.EL() },
            { ra.SymbolTable.El(), ra.SymbolTable.El() },
            { ra.SymbolTable.EM(), ra.SymbolTable.EM() },
            { ra.SymbolTable.Em(), ra.SymbolTable.Em() },
            { ra.SymbolTable.EN(), ra.SymbolTable.EN() },
            { ra.SymbolTable.En(), ra.SymbolTable.En() },
            { ra.SymbolTable.EO(), ra.SymbolTable.EO() },
            { ra.SymbolTable.Eo(), ra.SymbolTable.Eo() },
            { ra.SymbolTable.EP(), ra.SymbolTable.EP() },
            { ra.SymbolTable.Ep(), ra.SymbolTable.Ep() },
            { ra.SymbolTable.EQ(), ra.SymbolTable.EQ() },
            { ra.SymbolTable.Eq(), ra.SymbolTable.Eq() },
            { ra.SymbolTable.ER(), ra.SymbolTable.ER() },
            { ra.SymbolTable.Er(), ra.SymbolTable.ES() },
            { ra.SymbolTable.Es(), ra.SymbolTable.ET() },
        };
    }

    /// <summary>
    /// Read-only map whose keys come from SymbolTable methods but whose values are read from
    /// g.gU.aiE and its sibling members rather than from SymbolTable calls.
    /// </summary>
    internal class AliasNameMap : ReadOnlyDictionary<string, string>
    {
        /// <summary>
        /// Every instance wraps the same static dictionary, so all AliasNameMap objects hold the
        /// same entries and constructing one copies nothing.
        /// </summary>
        public AliasNameMap() : base(_parameterSwitch)
        {
        }

        /// <summary>
        /// The keys pair SymbolTable methods named with upper- and lower-case letters (X/x, Y/y,
        /// Z/z, aA/aa), and the values follow the same pattern in g.gU (aiE/aie and so on), ending
        /// with the unpaired aB() to aiI entry.
        /// </summary>
        private static readonly Dictionary<string, string> _parameterSwitch = new Dictionary<string, string>
        {
            {ra.SymbolTable.X(), g.gU.aiE},
            {ra.SymbolTable.x(), g.gU.aie},
            {ra.SymbolTable.Y(), g.gU.aiF},
            {ra.SymbolTable.y(), g.gU.aif},
            {ra.SymbolTable.Z(), g.gU.aiG},
            {ra.SymbolTable.z(), g.gU.aig},
            {ra.SymbolTable.aA(), g.gU.aiH},
            {ra.SymbolTable.aa(), g.gU.aih},
            {ra.SymbolTable.aB(), g.gU.aiI},
        };
    }

    /// <summary>
    /// Declared public, unlike the other maps here, so it can be used from outside this assembly.
    /// Its keys Bh() and BI() are also keys of PropertyNameMap, where both map to aE(); here they
    /// map to Eu() and EV(). The same string therefore gives different results depending on which
    /// map is asked.
    /// </summary>
    public class UnitNameMap : ReadOnlyDictionary<string, string>
    {
        /// <summary>
        /// As with the other maps, nothing is copied; the instance is a read-only view over the
        /// shared static table.
        /// </summary>
        public UnitNameMap() : base(_parameterSwitch)
        {
        }

        /// <summary>
        /// An absent key only fails when the indexer is used. Callers that may see unlisted strings
        /// need TryGetValue or ContainsKey. A new entry must use a key not already present, or type
        /// initialization fails.
        /// </summary>
        private static readonly Dictionary<string, string> _parameterSwitch = new Dictionary<string, string>
        {
            { ra.SymbolTable.Et(), ra.SymbolTable.EU() },
            { ra.SymbolTable.Bh(), ra.SymbolTable.Eu() },
            { ra.SymbolTable.BI(), ra.SymbolTable.EV() },
            { ra.SymbolTable.Ev(), ra.SymbolTable.EW() },
            { ra.SymbolTable.Ew(), ra.SymbolTable.EX() },
            { ra.SymbolTable.Bs(), ra.SymbolTable.Ex() },
            { ra.SymbolTable.EY(), ra.SymbolTable.Ey() },
            { ra.SymbolTable.EZ(), ra.SymbolTable.Ez() },
            { ra.SymbolTable.eA(), ra.SymbolTable.ea() },
            { ra.SymbolTable.eB(), ra.SymbolTable.eb() },
            { ra.SymbolTable.eC(), ra.SymbolTable.ec() },
            { ra.SymbolTable.eD(), ra.SymbolTable.ed() },
            { ra.SymbolTable.eE(), ra.SymbolTable.ee() },
            { ra.SymbolTable.eF(), ra.SymbolTable.ef() },
            { ra.SymbolTable.eG(), ra.SymbolTable.eg() },
            { ra.SymbolTable.eH(), ra.SymbolTable.eh() },
            { ra.SymbolTable.eI(), ra.SymbolTable.ei() },
            { ra.SymbolTable.eJ(), ra.SymbolTable.ej() },
            { ra.SymbolTable.eK(), ra.SymbolTable.ek() },
            { ra.SymbolTable.eL(), ra.SymbolTable.el() },
            { ra.SymbolTable.eM(), ra.SymbolTable.em() },
            { ra.SymbolTable.eN(), ra.SymbolTable.en() },
            { ra.SymbolTable.eO(), ra.SymbolTable.eo() },
            { ra.SymbolTable.eP(), ra.SymbolTable.ep() },
            { ra.SymbolTable.eQ(), ra.SymbolTable.eq() },
            { ra.SymbolTable.eR(), ra.SymbolTable.er() },
            { ra.SymbolTable.eS(), ra.SymbolTable.es() },
            { ra.SymbolTable.eT(), ra.SymbolTable.et() },
            { ra.SymbolTable.eU(), ra.SymbolTable.eu() },
            { ra.SymbolTable.eV(), ra.SymbolTable.ev() },
            { ra.SymbolTable.eW(), ra.SymbolTable.ew() },
            { ra.SymbolTable.eX(), ra.SymbolTable.ex() },
            { ra.SymbolTable.eY(), ra.SymbolTable.ey() },
            { ra.SymbolTable.eZ(), ra.SymbolTable.ez() },
            { ra.SymbolTable.FA(), ra.SymbolTable.Fa() },
            { ra.SymbolTable.FB(), ra.SymbolTable.Fb() },
            { ra.SymbolTable.FC(), ra.SymbolTable.Fc() }
        };
    }

    /// <summary>
    /// Many keys here share the value aE(): ad(), af(), aL(), Bh(), BI(), Bm(), BQ(), Bq(), BS(),
    /// Bs(), BT(), bj(), bK(), bk(), bL() and bn(). The map is therefore many-to-one, and turning
    /// it around into a value-to-key Dictionary would hit duplicate keys.
    /// </summary>
    internal class PropertyNameMap : ReadOnlyDictionary<string, string>
    {
        /// <summary>
        /// Shares the static table below with every other PropertyNameMap instance.
        /// </summary>
        public PropertyNameMap() : base(_parameterSwitch)
        {
        }

        /// <summary>
        /// Values may repeat freely, as aE() does, but each key may appear only once. A repeated
        /// key makes the static initializer throw, and PropertyNameMap then cannot be used at all.
        /// </summary>
        private static readonly Dictionary<string, string> _parameterSwitch = new Dictionary<string, string>
        {
            { ra.SymbolTable.ab(), ra.SymbolTable.aC() },
            { ra.SymbolTable.ac(), ra.SymbolTable.aD() },
            { ra.SymbolTable.ad(), ra.SymbolTable.aE() },
            { ra.SymbolTable.ae(), ra.SymbolTable.aF() },
            { ra.SymbolTable.af(), ra.SymbolTable.aE() },
            { ra.SymbolTable.aG(), ra.SymbolTable.ag() },
            { ra.SymbolTable.aH(), ra.SymbolTable.ah() },
            { ra.SymbolTable.aI(), ra.SymbolTable.ai() },
            { ra.SymbolTable.aJ(), ra.SymbolTable.aj() },
            { ra.SymbolTable.aK(), ra.SymbolTable.ak() },
            { ra.SymbolTable.aL(), ra.SymbolTable.aE() },
            { ra.SymbolTable.al(), ra.SymbolTable.aM() },
            { ra.SymbolTable.am(), ra.SymbolTable.aN() },
            { ra.SymbolTable.an(), ra.SymbolTable.aO() },
            { ra.SymbolTable.ao(), ra.SymbolTable.aP() },
            { ra.SymbolTable.ap(), ra.SymbolTable.aQ() },
            { ra.SymbolTable.aq(), ra.SymbolTable.aR() },
            { ra.SymbolTable.ar(), ra.SymbolTable.aS() },
            { ra.SymbolTable.@as(), ra.SymbolTable.aT() },
            { ra.SymbolTable.at(), ra.SymbolTable.aU() },
            { ra.SymbolTable.au(), ra.SymbolTable.aV() },
            { ra.SymbolTable.av(), ra.SymbolTable.aW() },
            { ra.SymbolTable.aw(), ra.SymbolTable.aX() },
            { ra.SymbolTable.ax(), ra.SymbolTable.aY() },
            { ra.SymbolTable.ay(), ra.SymbolTable.aZ() },
            { ra.SymbolTable.az(), ra.SymbolTable.BA() },
            { ra.SymbolTable.Ba(), ra.SymbolTable.BB() },
            { ra.SymbolTable.Bb(), ra.SymbolTable.BC() },
            { ra.SymbolTable.Bc(), ra.SymbolTable.BD() },
            { ra.SymbolTable.Bd(), ra.SymbolTable.BE() },
            { ra.SymbolTable.Be(), ra.SymbolTable.BF() },
            { ra.SymbolTable.Bf(), ra.SymbolTable.BG() },
            { ra.SymbolTable.Bg(), ra.SymbolTable.BH() },
            { ra.SymbolTable.Bh(), ra.SymbolTable.aE() },
            { ra.SymbolTable.BI(), ra.SymbolTable.aE() },
            { ra.SymbolTable.Bi(), ra.SymbolTable.BJ() },
            { ra.SymbolTable.Bj(), ra.SymbolTable.BK() },
            { ra.SymbolTable.Bk(), ra.SymbolTable.BL() },
            { ra.SymbolTable.Bl(), ra.SymbolTable.BM() },
            { ra.SymbolTable.Bm(), ra.SymbolTable.aE() },
            { ra.SymbolTable.BN(), ra.SymbolTable.Bn() },
            { ra.SymbolTable.BO(), ra.SymbolTable.Bo() },
            { ra.SymbolTable.BP(), ra.SymbolTable.Bp() },
            { ra.SymbolTable.BQ(), ra.SymbolTable.aE() },
            { ra.SymbolTable.Bq(), ra.SymbolTable.aE() },
            { ra.SymbolTable.BR(), ra.SymbolTable.Br() },
            { ra.SymbolTable.BS(), ra.SymbolTable.aE() },
            { ra.SymbolTable.Bs(), ra.SymbolTable.aE() },
            { ra.SymbolTable.BT(), ra.SymbolTable.aE() },
            { ra.SymbolTable.Bt(), ra.SymbolTable.BU() },
            { ra.SymbolTable.Bu(), ra.SymbolTable.BV() },
            { ra.SymbolTable.Bv(), ra.SymbolTable.BW() },
            { ra.SymbolTable.Bw(), ra.SymbolTable.BX() },
            { ra.SymbolTable.Bx(), ra.SymbolTable.BY() },
            { ra.SymbolTable.By(), ra.SymbolTable.BZ() },
            { ra.SymbolTable.Bz(), ra.SymbolTable.bA() },
            { ra.SymbolTable.ba(), ra.SymbolTable.bB() },
            { ra.SymbolTable.bb(), ra.SymbolTable.bC() },
            { ra.SymbolTable.bc(), ra.SymbolTable.bD() },
            { ra.SymbolTable.bd(), ra.SymbolTable.bE() },
            { ra.SymbolTable.be(), ra.SymbolTable.bF() },
            { ra.SymbolTable.bf(), ra.SymbolTable.bG() },
            { ra.SymbolTable.bg(), ra.SymbolTable.bH() },
            { ra.SymbolTable.bh(), ra.SymbolTable.bI() },
            { ra.SymbolTable.bi(), ra.SymbolTable.bJ() },
            { ra.SymbolTable.bj(), ra.SymbolTable.aE() },
            { ra.SymbolTable.bK(), ra.SymbolTable.aE() },
            { ra.SymbolTable.bk(), ra.SymbolTable.aE() },
            { ra.SymbolTable.bL(), ra.SymbolTable.aE() },
            { ra.SymbolTable.bl(), ra.SymbolTable.bM() },
            { ra.SymbolTable.bm(), ra.SymbolTable.bN() },
            { ra.SymbolTable.bn(), ra.SymbolTable.aE() },
            { ra.SymbolTable.bO(), ra.SymbolTable.bo() },
            { ra.SymbolTable.bP(), ra.SymbolTable.bp() },
            { ra.SymbolTable.bQ(), ra.SymbolTable.bq() }
        };
    }
}

namespace App.Model.Processing
{
    /// <summary>
    /// Turns a source object-type string into an a.av value through a private static table. Unlike
    /// the name maps, it is not itself a dictionary and declares no constructor, so any instance
    /// gives the same answers.
    /// </summary>
    public class TopolKindLookup
    {
        /// <summary>
        /// Returns the mapped a.av for a listed string and a.av.UnknownObject for any other.
        /// Because the FI() key is also listed with a.av.UnknownObject, that result does not show
        /// whether the string was listed. A null argument is not handled here: TryGetValue on the
        /// wrapped Dictionary throws ArgumentNullException.
        /// </summary>
        public a.av Find(string sourceObjectType)
        {
            if (!_knownObjectTypes.TryGetValue(sourceObjectType, out a.av objectType))
            {
                return a.av.UnknownObject;
            }

            return objectType;
        }

        /// <summary>
        /// Built once per type and exposed only through IReadOnlyDictionary over a
        /// ReadOnlyDictionary wrapper, so no caller can add object types. Keys must be distinct or
        /// type initialization fails, while values may repeat, as UnknownObject does.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, a.av> _knownObjectTypes =
            new ReadOnlyDictionary<string, a.av>(
                new Dictionary<string, a.av>
                {
                    { ra.SymbolTable.FD(), a.av.MadeByPointNode },
                    { ra.SymbolTable.Fd(), a.av.ExtendedMacroObjectNode },
                    { ra.SymbolTable.FE(), a.av.MirrorByPlaneNode },
                    { ra.SymbolTable.Fe(), a.av.ChamferNode },
                    { ra.SymbolTable.FF(), a.av.ReducedNode },
                    { ra.SymbolTable.Ff(), a.av.FeatureTransformNode },
                    { ra.SymbolTable.FG(), a.av.ExpandedNode },
                    { ra.SymbolTable.Fg(), a.av.ArrayNode },
                    { ra.SymbolTable.FH(), a.av.EnhancedEdgeFilletNode },
                    { ra.SymbolTable.Fh(), a.av.AssociativeArrayNode },
                    { ra.SymbolTable.FI(), a.av.UnknownObject },
                    { ra.SymbolTable.Fi(), a.av.ExtendedBossNode },
                    { ra.SymbolTable.FJ(), a.av.MoveBodyNode },
                    { ra.SymbolTable.Fj(), a.av.ConstraintedArrayNode },
                    { ra.SymbolTable.FK(), a.av.ExtendedCutoutNode },
                    { ra.SymbolTable.Fk(), a.av.LoftedNode },
                    { ra.SymbolTable.FL(), a.av.SplitSurfaceNode },
                    { ra.SymbolTable.Fl(), a.av.FunctionArrayNode },
                    { ra.SymbolTable.FM(), a.av.TrimSurfaceNode },
                    { ra.SymbolTable.Fm(), a.av.ThinWallFeatureNode },
                    { ra.SymbolTable.FN(), a.av.VaultNode },
                    { ra.SymbolTable.Fn(), a.av.ThreadNode },
                    { ra.SymbolTable.FO(), a.av.EquationCurveNode }
                });
    }
}
