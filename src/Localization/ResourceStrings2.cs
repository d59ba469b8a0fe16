/*
 * Looks up localized text for a fixed set of entries, exposing each as a public static method that
 * callers invoke by name. Every method runs the same single step: it calls one accessor on
 * Localization2.ResourceStrings and passes that call's result as the name argument to
 * ResourceManager.GetString, together with resourceCulture. All methods share just those two
 * static members, ResourceManager and resourceCulture. No method keeps state, caches a result or
 * depends on another having been called first, so the methods can be called in any order and any
 * number of times.
 */
namespace Localization {
    public partial class ResourceStrings2 {

        /// <summary>
        /// C# evaluates the receiver and then the arguments from left to right, so ResourceManager
        /// is read first, then Nu() runs, and resourceCulture is read last. The result of GetString
        /// is returned exactly as received: no default text is put in, no trimming or formatting is
        /// done, and a null result reaches the caller unchanged.
        /// </summary>
        public static string ResourceText0013() { return ResourceManager.GetString(Localization2.ResourceStrings.Nu(), resourceCulture); }
        /// <summary>
        /// C# identifiers are case-sensitive, so NV here and Nv on the next line are two separate
        /// members. Swapping one for the other still compiles but fetches a different entry, which
        /// makes a wrong capital letter easy to miss when editing these lines.
        /// </summary>
        public static string ResourceText0022() { return ResourceManager.GetString(Localization2.ResourceStrings.NV(), resourceCulture); }
        /// <summary>
        /// Pairs that differ only in the case of one letter, such as Nv and NV above, continue
        /// through most of this class. Any change to an accessor name needs a
        /// character-by-character check against the intended member.
        /// </summary>
        public static string ResourceText0033() { return ResourceManager.GetString(Localization2.ResourceStrings.Nv(), resourceCulture); }
        public static string ResourceText0042() { return ResourceManager.GetString(Localization2.ResourceStrings.NW(), resourceCulture); }
        public static string ResourceText0053() { return ResourceManager.GetString(Localization2.ResourceStrings.Nw(), resourceCulture); }
        public static string ResourceText0062() { return ResourceManager.GetString(Localization2.ResourceStrings.NX(), resourceCulture); }
        public static string ResourceText0073() { return ResourceManager.GetString(Localization2.ResourceStrings.Nx(), resourceCulture); }
        /// <summary>
        /// No try or catch appears in any of these methods. An exception thrown by the accessor
        /// call or by GetString travels straight out to whoever called the ResourceText method.
        /// </summary>
        public static string ResourceText0082() { return ResourceManager.GetString(Localization2.ResourceStrings.NY(), resourceCulture); }
        public static string ResourceText0093() { return ResourceManager.GetString(Localization2.ResourceStrings.Ny(), resourceCulture); }
        public static string ResourceText0102() { return ResourceManager.GetString(Localization2.ResourceStrings.NZ(), resourceCulture); }
        public static string ResourceText0113() { return ResourceManager.GetString(Localization2.ResourceStrings.Nz(), resourceCulture); }
        public static string ResourceText0122() { return ResourceManager.GetString(Localization2.ResourceStrings.nA(), resourceCulture); }
        /// <summary>
        /// This method calls gl rather than an accessor that follows the letters of the lines
        /// around it. The link between each method and its entry can't be worked out from its
        /// neighbours, so read each line on its own before moving or reusing it.
        /// </summary>
        public static string ResourceText0132() { return ResourceManager.GetString(Localization2.ResourceStrings.gl(), resourceCulture); }
        public static string ResourceText0142() { return ResourceManager.GetString(Localization2.ResourceStrings.na(), resourceCulture); }
        public static string ResourceText0152() { return ResourceManager.GetString(Localization2.ResourceStrings.nB(), resourceCulture); }
        public static string ResourceText0162() { return ResourceManager.GetString(Localization2.ResourceStrings.nb(), resourceCulture); }
        public static string ResourceText0172() { return ResourceManager.GetString(Localization2.ResourceStrings.nC(), resourceCulture); }
        public static string ResourceText0182() { return ResourceManager.GetString(Localization2.ResourceStrings.nc(), resourceCulture); }
        /// <summary>
        /// This method name ends after three digits, unlike the four-digit names around it. Callers
        /// bind to the exact identifier, so renaming it to match the others would break every call
        /// site that uses it. The digits in these names don't set the order of the entries.
        /// </summary>
        public static string ResourceText019() { return ResourceManager.GetString(Localization2.ResourceStrings.nD(), resourceCulture); }
        public static string ResourceText0202() { return ResourceManager.GetString(Localization2.ResourceStrings.nd(), resourceCulture); }
        public static string ResourceText0212() { return ResourceManager.GetString(Localization2.ResourceStrings.nE(), resourceCulture); }
        public static string ResourceText0222() { return ResourceManager.GetString(Localization2.ResourceStrings.ne(), resourceCulture); }
        public static string ResourceText0232() { return ResourceManager.GetString(Localization2.ResourceStrings.nF(), resourceCulture); }
        public static string ResourceText0242() { return ResourceManager.GetString(Localization2.ResourceStrings.nf(), resourceCulture); }
        public static string ResourceText0252() { return ResourceManager.GetString(Localization2.ResourceStrings.nG(), resourceCulture); }
        /// <summary>
        /// Nothing is stored between calls. Calling this method twice runs the accessor and the
        /// lookup twice, so a change to resourceCulture between the two calls can produce text in
        /// two different cultures.
        /// </summary>
        public static string ResourceText0262() { return ResourceManager.GetString(Localization2.ResourceStrings.ng(), resourceCulture); }
        public static string ResourceText0273() { return ResourceManager.GetString(Localization2.ResourceStrings.nH(), resourceCulture); }
        public static string ResourceText0282() { return ResourceManager.GetString(Localization2.ResourceStrings.nh(), resourceCulture); }
        public static string ResourceText0293() { return ResourceManager.GetString(Localization2.ResourceStrings.nI(), resourceCulture); }
        public static string ResourceText0302() { return ResourceManager.GetString(Localization2.ResourceStrings.ni(), resourceCulture); }
        public static string ResourceText0313() { return ResourceManager.GetString(Localization2.ResourceStrings.nJ(), resourceCulture); }
        public static string ResourceText0322() { return ResourceManager.GetString(Localization2.ResourceStrings.nj(), resourceCulture); }
        public static string ResourceText0333() { return ResourceManager.GetString(Localization2.ResourceStrings.nK(), resourceCulture); }
        public static string ResourceText0342() { return ResourceManager.GetString(Localization2.ResourceStrings.nk(), resourceCulture); }
        public static string ResourceText0353() { return ResourceManager.GetString(Localization2.ResourceStrings.nL(), resourceCulture); }
        /// <summary>
        /// None of these methods takes a lock. When one thread changes resourceCulture while
        /// another calls a method here, the caller gets text for whichever value was read at the
        /// moment its argument was evaluated.
        /// </summary>
        public static string ResourceText0362() { return ResourceManager.GetString(Localization2.ResourceStrings.nl(), resourceCulture); }
        public static string ResourceText0373() { return ResourceManager.GetString(Localization2.ResourceStrings.nM(), resourceCulture); }
        public static string ResourceText0382() { return ResourceManager.GetString(Localization2.ResourceStrings.nm(), resourceCulture); }
        public static string ResourceText0393() { return ResourceManager.GetString(Localization2.ResourceStrings.nN(), resourceCulture); }
        public static string ResourceText0402() { return ResourceManager.GetString(Localization2.ResourceStrings.nn(), resourceCulture); }
        public static string ResourceText0413() { return ResourceManager.GetString(Localization2.ResourceStrings.nO(), resourceCulture); }
        public static string ResourceText0422() { return ResourceManager.GetString(Localization2.ResourceStrings.no(), resourceCulture); }
        public static string ResourceText0433() { return ResourceManager.GetString(Localization2.ResourceStrings.nP(), resourceCulture); }
        public static string ResourceText0442() { return ResourceManager.GetString(Localization2.ResourceStrings.np(), resourceCulture); }
        public static string ResourceText0453() { return ResourceManager.GetString(Localization2.ResourceStrings.nQ(), resourceCulture); }
        /// <summary>
        /// Each method is an expression of one statement with no branch. The only things that can
        /// differ between calls are the accessor's result, the value of resourceCulture and what
        /// GetString returns for that pair.
        /// </summary>
        public static string ResourceText0462() { return ResourceManager.GetString(Localization2.ResourceStrings.nq(), resourceCulture); }
        public static string ResourceText0473() { return ResourceManager.GetString(Localization2.ResourceStrings.nR(), resourceCulture); }
        public static string ResourceText0482() { return ResourceManager.GetString(Localization2.ResourceStrings.nr(), resourceCulture); }
        public static string ResourceText0493() { return ResourceManager.GetString(Localization2.ResourceStrings.nS(), resourceCulture); }
        public static string ResourceText0502() { return ResourceManager.GetString(Localization2.ResourceStrings.ns(), resourceCulture); }
        public static string ResourceText0513() { return ResourceManager.GetString(Localization2.ResourceStrings.nT(), resourceCulture); }
        /// <summary>
        /// From here on most method names end in 3 rather than 2. The digits are part of the public
        /// name and carry no meaning in the code, so new methods need names that don't clash with
        /// any existing one.
        /// </summary>
        public static string ResourceText0523() { return ResourceManager.GetString(Localization2.ResourceStrings.nt(), resourceCulture); }
        public static string ResourceText0533() { return ResourceManager.GetString(Localization2.ResourceStrings.nU(), resourceCulture); }
        public static string ResourceText0543() { return ResourceManager.GetString(Localization2.ResourceStrings.nu(), resourceCulture); }
        public static string ResourceText0553() { return ResourceManager.GetString(Localization2.ResourceStrings.nV(), resourceCulture); }
        public static string ResourceText0563() { return ResourceManager.GetString(Localization2.ResourceStrings.nv(), resourceCulture); }
        public static string ResourceText0573() { return ResourceManager.GetString(Localization2.ResourceStrings.nW(), resourceCulture); }
        public static string ResourceText0583() { return ResourceManager.GetString(Localization2.ResourceStrings.nw(), resourceCulture); }
        public static string ResourceText0593() { return ResourceManager.GetString(Localization2.ResourceStrings.nX(), resourceCulture); }
        public static string ResourceText0603() { return ResourceManager.GetString(Localization2.ResourceStrings.nx(), resourceCulture); }
        public static string ResourceText0613() { return ResourceManager.GetString(Localization2.ResourceStrings.nY(), resourceCulture); }
        public static string ResourceText0623() { return ResourceManager.GetString(Localization2.ResourceStrings.ny(), resourceCulture); }
        public static string ResourceText0633() { return ResourceManager.GetString(Localization2.ResourceStrings.nZ(), resourceCulture); }
        public static string ResourceText0643() { return ResourceManager.GetString(Localization2.ResourceStrings.nz(), resourceCulture); }
        /// <summary>
        /// Accessors with a different first letter start at this line. The pattern itself is
        /// unchanged: one accessor call, one GetString call, with the result returned as-is.
        /// </summary>
        public static string ResourceText0653() { return ResourceManager.GetString(Localization2.ResourceStrings.OA(), resourceCulture); }
        public static string ResourceText0663() { return ResourceManager.GetString(Localization2.ResourceStrings.Oa(), resourceCulture); }
        public static string ResourceText0673() { return ResourceManager.GetString(Localization2.ResourceStrings.OB(), resourceCulture); }
        public static string ResourceText0683() { return ResourceManager.GetString(Localization2.ResourceStrings.Ob(), resourceCulture); }
        public static string ResourceText0693() { return ResourceManager.GetString(Localization2.ResourceStrings.OC(), resourceCulture); }
        public static string ResourceText0703() { return ResourceManager.GetString(Localization2.ResourceStrings.Oc(), resourceCulture); }
        public static string ResourceText0713() { return ResourceManager.GetString(Localization2.ResourceStrings.OD(), resourceCulture); }
        public static string ResourceText0723() { return ResourceManager.GetString(Localization2.ResourceStrings.Od(), resourceCulture); }
        public static string ResourceText0733() { return ResourceManager.GetString(Localization2.ResourceStrings.OE(), resourceCulture); }
        public static string ResourceText0743() { return ResourceManager.GetString(Localization2.ResourceStrings.Oe(), resourceCulture); }
        public static string ResourceText0753() { return ResourceManager.GetString(Localization2.ResourceStrings.OF(), resourceCulture); }
        public static string ResourceText0763() { return ResourceManager.GetString(Localization2.ResourceStrings.Of(), resourceCulture); }
        public static string ResourceText0773() { return ResourceManager.GetString(Localization2.ResourceStrings.OG(), resourceCulture); }
        public static string ResourceText0783() { return ResourceManager.GetString(Localization2.ResourceStrings.Og(), resourceCulture); }
        /// <summary>
        /// ResourceText079 through ResourceText087 on the lines below have no fourth digit. They
        /// are separate identifiers from names such as ResourceText0792 would be, so adding a
        /// method with a similar-looking name doesn't replace any of these.
        /// </summary>
        public static string ResourceText079() { return ResourceManager.GetString(Localization2.ResourceStrings.OH(), resourceCulture); }
        public static string ResourceText080() { return ResourceManager.GetString(Localization2.ResourceStrings.Oh(), resourceCulture); }
        public static string ResourceText081() { return ResourceManager.GetString(Localization2.ResourceStrings.OI(), resourceCulture); }
        public static string ResourceText082() { return ResourceManager.GetString(Localization2.ResourceStrings.Oi(), resourceCulture); }
        public static string ResourceText083() { return ResourceManager.GetString(Localization2.ResourceStrings.OJ(), resourceCulture); }
        public static string ResourceText084() { return ResourceManager.GetString(Localization2.ResourceStrings.Oj(), resourceCulture); }
        public static string ResourceText085() { return ResourceManager.GetString(Localization2.ResourceStrings.OK(), resourceCulture); }
        public static string ResourceText086() { return ResourceManager.GetString(Localization2.ResourceStrings.Ok(), resourceCulture); }
        public static string ResourceText087() { return ResourceManager.GetString(Localization2.ResourceStrings.OL(), resourceCulture); }
        /// <summary>
        /// The four-digit form returns at this method. Search for callers by the exact name, not by
        /// a numeric range, before changing or removing any of these methods.
        /// </summary>
        public static string ResourceText0882() { return ResourceManager.GetString(Localization2.ResourceStrings.Ol(), resourceCulture); }
        public static string ResourceText0892() { return ResourceManager.GetString(Localization2.ResourceStrings.OM(), resourceCulture); }
        public static string ResourceText0902() { return ResourceManager.GetString(Localization2.ResourceStrings.Om(), resourceCulture); }
        public static string ResourceText0912() { return ResourceManager.GetString(Localization2.ResourceStrings.ON(), resourceCulture); }
        public static string ResourceText0922() { return ResourceManager.GetString(Localization2.ResourceStrings.On(), resourceCulture); }
        public static string ResourceText0932() { return ResourceManager.GetString(Localization2.ResourceStrings.OO(), resourceCulture); }
        public static string ResourceText0942() { return ResourceManager.GetString(Localization2.ResourceStrings.Oo(), resourceCulture); }
        public static string ResourceText0952() { return ResourceManager.GetString(Localization2.ResourceStrings.OP(), resourceCulture); }
        public static string ResourceText0962() { return ResourceManager.GetString(Localization2.ResourceStrings.Op(), resourceCulture); }
        public static string ResourceText0972() { return ResourceManager.GetString(Localization2.ResourceStrings.OQ(), resourceCulture); }
        public static string ResourceText0982() { return ResourceManager.GetString(Localization2.ResourceStrings.Oq(), resourceCulture); }
        public static string ResourceText0992() { return ResourceManager.GetString(Localization2.ResourceStrings.OR(), resourceCulture); }
        /// <summary>
        /// Every method here is public and static, so any code that can see ResourceStrings2 can
        /// call it without creating an instance. Removing or renaming one is a breaking change for
        /// those callers.
        /// </summary>
        public static string ResourceText1002() { return ResourceManager.GetString(Localization2.ResourceStrings.Or(), resourceCulture); }
        public static string ResourceText1012() { return ResourceManager.GetString(Localization2.ResourceStrings.OS(), resourceCulture); }
        public static string ResourceText1022() { return ResourceManager.GetString(Localization2.ResourceStrings.Os(), resourceCulture); }
        public static string ResourceText1033() { return ResourceManager.GetString(Localization2.ResourceStrings.OT(), resourceCulture); }
        public static string ResourceText1043() { return ResourceManager.GetString(Localization2.ResourceStrings.Ot(), resourceCulture); }
        public static string ResourceText1053() { return ResourceManager.GetString(Localization2.ResourceStrings.OU(), resourceCulture); }
        public static string ResourceText1063() { return ResourceManager.GetString(Localization2.ResourceStrings.Ou(), resourceCulture); }
        public static string ResourceText1073() { return ResourceManager.GetString(Localization2.ResourceStrings.OV(), resourceCulture); }
        public static string ResourceText1083() { return ResourceManager.GetString(Localization2.ResourceStrings.Ov(), resourceCulture); }
        public static string ResourceText1093() { return ResourceManager.GetString(Localization2.ResourceStrings.OW(), resourceCulture); }
        public static string ResourceText1103() { return ResourceManager.GetString(Localization2.ResourceStrings.Ow(), resourceCulture); }
        public static string ResourceText1113() { return ResourceManager.GetString(Localization2.ResourceStrings.OX(), resourceCulture); }
        public static string ResourceText1123() { return ResourceManager.GetString(Localization2.ResourceStrings.Ox(), resourceCulture); }
        public static string ResourceText1133() { return ResourceManager.GetString(Localization2.ResourceStrings.OY(), resourceCulture); }
        public static string ResourceText1143() { return ResourceManager.GetString(Localization2.ResourceStrings.Oy(), resourceCulture); }
        public static string ResourceText1153() { return ResourceManager.GetString(Localization2.ResourceStrings.OZ(), resourceCulture); }
        public static string ResourceText1163() { return ResourceManager.GetString(Localization2.ResourceStrings.Oz(), resourceCulture); }
        public static string ResourceText1173() { return ResourceManager.GetString(Localization2.ResourceStrings.oA(), resourceCulture); }
        public static string ResourceText1183() { return ResourceManager.GetString(Localization2.ResourceStrings.oa(), resourceCulture); }
        /// <summary>
        /// This line calls dO, which lies outside the run of accessors around it. As with gl
        /// earlier, the entry this method returns can only be known from this line itself.
        /// </summary>
        public static string ResourceText1193() { return ResourceManager.GetString(Localization2.ResourceStrings.dO(), resourceCulture); }
        public static string ResourceText1203() { return ResourceManager.GetString(Localization2.ResourceStrings.oB(), resourceCulture); }
        public static string ResourceText1213() { return ResourceManager.GetString(Localization2.ResourceStrings.ob(), resourceCulture); }
        public static string ResourceText1223() { return ResourceManager.GetString(Localization2.ResourceStrings.oC(), resourceCulture); }
        public static string ResourceText1233() { return ResourceManager.GetString(Localization2.ResourceStrings.oc(), resourceCulture); }
        public static string ResourceText1243() { return ResourceManager.GetString(Localization2.ResourceStrings.oD(), resourceCulture); }
        public static string ResourceText1253() { return ResourceManager.GetString(Localization2.ResourceStrings.od(), resourceCulture); }
        public static string ResourceText1263() { return ResourceManager.GetString(Localization2.ResourceStrings.oE(), resourceCulture); }
        public static string ResourceText1273() { return ResourceManager.GetString(Localization2.ResourceStrings.oe(), resourceCulture); }
        public static string ResourceText1283() { return ResourceManager.GetString(Localization2.ResourceStrings.oF(), resourceCulture); }
        public static string ResourceText1293() { return ResourceManager.GetString(Localization2.ResourceStrings.of(), resourceCulture); }
        public static string ResourceText1303() { return ResourceManager.GetString(Localization2.ResourceStrings.oG(), resourceCulture); }
        public static string ResourceText1313() { return ResourceManager.GetString(Localization2.ResourceStrings.og(), resourceCulture); }
        public static string ResourceText1323() { return ResourceManager.GetString(Localization2.ResourceStrings.oH(), resourceCulture); }
        public static string ResourceText1333() { return ResourceManager.GetString(Localization2.ResourceStrings.oh(), resourceCulture); }
        public static string ResourceText1343() { return ResourceManager.GetString(Localization2.ResourceStrings.oI(), resourceCulture); }
        public static string ResourceText1353() { return ResourceManager.GetString(Localization2.ResourceStrings.oi(), resourceCulture); }
        /// <summary>
        /// The accessor is evaluated on every call, just like ResourceManager and resourceCulture,
        /// so all three are read fresh each time this method runs.
        /// </summary>
        public static string ResourceText1363() { return ResourceManager.GetString(Localization2.ResourceStrings.oJ(), resourceCulture); }
        public static string ResourceText1373() { return ResourceManager.GetString(Localization2.ResourceStrings.oj(), resourceCulture); }
        public static string ResourceText1383() { return ResourceManager.GetString(Localization2.ResourceStrings.oK(), resourceCulture); }
        public static string ResourceText1393() { return ResourceManager.GetString(Localization2.ResourceStrings.ok(), resourceCulture); }
        public static string ResourceText1403() { return ResourceManager.GetString(Localization2.ResourceStrings.oL(), resourceCulture); }
        public static string ResourceText1413() { return ResourceManager.GetString(Localization2.ResourceStrings.ol(), resourceCulture); }
        public static string ResourceText1423() { return ResourceManager.GetString(Localization2.ResourceStrings.oM(), resourceCulture); }
        public static string ResourceText1433() { return ResourceManager.GetString(Localization2.ResourceStrings.om(), resourceCulture); }
        public static string ResourceText1443() { return ResourceManager.GetString(Localization2.ResourceStrings.oN(), resourceCulture); }
        public static string ResourceText1453() { return ResourceManager.GetString(Localization2.ResourceStrings.on(), resourceCulture); }
        public static string ResourceText1463() { return ResourceManager.GetString(Localization2.ResourceStrings.oO(), resourceCulture); }
        public static string ResourceText1473() { return ResourceManager.GetString(Localization2.ResourceStrings.oo(), resourceCulture); }
        public static string ResourceText1483() { return ResourceManager.GetString(Localization2.ResourceStrings.oP(), resourceCulture); }
        public static string ResourceText1493() { return ResourceManager.GetString(Localization2.ResourceStrings.op(), resourceCulture); }
        public static string ResourceText1503() { return ResourceManager.GetString(Localization2.ResourceStrings.oQ(), resourceCulture); }
        public static string ResourceText1513() { return ResourceManager.GetString(Localization2.ResourceStrings.oq(), resourceCulture); }
        public static string ResourceText1523() { return ResourceManager.GetString(Localization2.ResourceStrings.oR(), resourceCulture); }
        public static string ResourceText1533() { return ResourceManager.GetString(Localization2.ResourceStrings.@or(), resourceCulture); }
        public static string ResourceText1543() { return ResourceManager.GetString(Localization2.ResourceStrings.oS(), resourceCulture); }
        public static string ResourceText1553() { return ResourceManager.GetString(Localization2.ResourceStrings.os(), resourceCulture); }
        public static string ResourceText1563() { return ResourceManager.GetString(Localization2.ResourceStrings.oT(), resourceCulture); }
        public static string ResourceText1573() { return ResourceManager.GetString(Localization2.ResourceStrings.ot(), resourceCulture); }
        public static string ResourceText1583() { return ResourceManager.GetString(Localization2.ResourceStrings.oU(), resourceCulture); }
        public static string ResourceText1593() { return ResourceManager.GetString(Localization2.ResourceStrings.ou(), resourceCulture); }
        public static string ResourceText1603() { return ResourceManager.GetString(Localization2.ResourceStrings.oV(), resourceCulture); }
        public static string ResourceText1613() { return ResourceManager.GetString(Localization2.ResourceStrings.ov(), resourceCulture); }
        public static string ResourceText1623() { return ResourceManager.GetString(Localization2.ResourceStrings.oW(), resourceCulture); }
        public static string ResourceText1633() { return ResourceManager.GetString(Localization2.ResourceStrings.ow(), resourceCulture); }
        public static string ResourceText1643() { return ResourceManager.GetString(Localization2.ResourceStrings.oX(), resourceCulture); }
        public static string ResourceText1653() { return ResourceManager.GetString(Localization2.ResourceStrings.ox(), resourceCulture); }
        /// <summary>
        /// Adding a new entry follows the lines around this one: add a method that calls the
        /// matching accessor on Localization2.ResourceStrings and passes resourceCulture, so that
        /// the new text follows the same culture as the rest.
        /// </summary>
        public static string ResourceText1663() { return ResourceManager.GetString(Localization2.ResourceStrings.oY(), resourceCulture); }
        public static string ResourceText1673() { return ResourceManager.GetString(Localization2.ResourceStrings.oy(), resourceCulture); }
        public static string ResourceText1683() { return ResourceManager.GetString(Localization2.ResourceStrings.oZ(), resourceCulture); }
        public static string ResourceText1693() { return ResourceManager.GetString(Localization2.ResourceStrings.oz(), resourceCulture); }
        public static string ResourceText1703() { return ResourceManager.GetString(Localization2.ResourceStrings.PA(), resourceCulture); }
        public static string ResourceText1713() { return ResourceManager.GetString(Localization2.ResourceStrings.Pa(), resourceCulture); }
        public static string ResourceText1723() { return ResourceManager.GetString(Localization2.ResourceStrings.PB(), resourceCulture); }
        public static string ResourceText1733() { return ResourceManager.GetString(Localization2.ResourceStrings.Pb(), resourceCulture); }
        public static string ResourceText1743() { return ResourceManager.GetString(Localization2.ResourceStrings.PC(), resourceCulture); }
        public static string ResourceText1753() { return ResourceManager.GetString(Localization2.ResourceStrings.Pc(), resourceCulture); }
        /// <summary>
        /// This method calls dT, another accessor whose name doesn't follow the nearby sequence.
        /// Treat its pairing with the method name as fixed and check it directly.
        /// </summary>
        public static string ResourceText1763() { return ResourceManager.GetString(Localization2.ResourceStrings.dT(), resourceCulture); }
        public static string ResourceText1773() { return ResourceManager.GetString(Localization2.ResourceStrings.PD(), resourceCulture); }
        public static string ResourceText1783() { return ResourceManager.GetString(Localization2.ResourceStrings.Pd(), resourceCulture); }
        public static string ResourceText1793() { return ResourceManager.GetString(Localization2.ResourceStrings.PE(), resourceCulture); }
        public static string ResourceText1803() { return ResourceManager.GetString(Localization2.ResourceStrings.Pe(), resourceCulture); }
        public static string ResourceText1813() { return ResourceManager.GetString(Localization2.ResourceStrings.PF(), resourceCulture); }
        public static string ResourceText1823() { return ResourceManager.GetString(Localization2.ResourceStrings.Pf(), resourceCulture); }
        /// <summary>
        /// ResourceText183 through ResourceText191 on the lines below use three digits, while the
        /// method just above is ResourceText1823. Sorting by name would not keep these methods in
        /// this order, so the order in this class shows nothing about which text comes first.
        /// </summary>
        public static string ResourceText183() { return ResourceManager.GetString(Localization2.ResourceStrings.PG(), resourceCulture); }
        public static string ResourceText184() { return ResourceManager.GetString(Localization2.ResourceStrings.Pg(), resourceCulture); }
        public static string ResourceText185() { return ResourceManager.GetString(Localization2.ResourceStrings.PH(), resourceCulture); }
        public static string ResourceText186() { return ResourceManager.GetString(Localization2.ResourceStrings.Ph(), resourceCulture); }
        public static string ResourceText187() { return ResourceManager.GetString(Localization2.ResourceStrings.PI(), resourceCulture); }
        public static string ResourceText188() { return ResourceManager.GetString(Localization2.ResourceStrings.Pi(), resourceCulture); }
        public static string ResourceText189() { return ResourceManager.GetString(Localization2.ResourceStrings.PJ(), resourceCulture); }
        public static string ResourceText190() { return ResourceManager.GetString(Localization2.ResourceStrings.Pj(), resourceCulture); }
        public static string ResourceText191() { return ResourceManager.GetString(Localization2.ResourceStrings.PK(), resourceCulture); }
        /// <summary>
        /// Four-digit names return here and continue to the end of the class.
        /// </summary>
        public static string ResourceText1922() { return ResourceManager.GetString(Localization2.ResourceStrings.Pk(), resourceCulture); }
        public static string ResourceText1932() { return ResourceManager.GetString(Localization2.ResourceStrings.PL(), resourceCulture); }
        public static string ResourceText1942() { return ResourceManager.GetString(Localization2.ResourceStrings.Pl(), resourceCulture); }
        public static string ResourceText1952() { return ResourceManager.GetString(Localization2.ResourceStrings.PM(), resourceCulture); }
        public static string ResourceText1962() { return ResourceManager.GetString(Localization2.ResourceStrings.Pm(), resourceCulture); }
        public static string ResourceText1972() { return ResourceManager.GetString(Localization2.ResourceStrings.PN(), resourceCulture); }
        public static string ResourceText1982() { return ResourceManager.GetString(Localization2.ResourceStrings.Pn(), resourceCulture); }
        public static string ResourceText1992() { return ResourceManager.GetString(Localization2.ResourceStrings.PO(), resourceCulture); }
        public static string ResourceText2002() { return ResourceManager.GetString(Localization2.ResourceStrings.Po(), resourceCulture); }
        public static string ResourceText2012() { return ResourceManager.GetString(Localization2.ResourceStrings.PP(), resourceCulture); }
        public static string ResourceText2022() { return ResourceManager.GetString(Localization2.ResourceStrings.Pp(), resourceCulture); }
        public static string ResourceText2032() { return ResourceManager.GetString(Localization2.ResourceStrings.PQ(), resourceCulture); }
        public static string ResourceText2042() { return ResourceManager.GetString(Localization2.ResourceStrings.Pq(), resourceCulture); }
        public static string ResourceText2052() { return ResourceManager.GetString(Localization2.ResourceStrings.PR(), resourceCulture); }
        public static string ResourceText2062() { return ResourceManager.GetString(Localization2.ResourceStrings.Pr(), resourceCulture); }
        /// <summary>
        /// The final digit of the method names changes back to 3 at this line. As elsewhere, the
        /// only link between a method and its text is the accessor that the method calls.
        /// </summary>
        public static string ResourceText2073() { return ResourceManager.GetString(Localization2.ResourceStrings.PS(), resourceCulture); }
        public static string ResourceText2083() { return ResourceManager.GetString(Localization2.ResourceStrings.Ps(), resourceCulture); }
        public static string ResourceText2093() { return ResourceManager.GetString(Localization2.ResourceStrings.PT(), resourceCulture); }
        public static string ResourceText2103() { return ResourceManager.GetString(Localization2.ResourceStrings.Pt(), resourceCulture); }
        public static string ResourceText2113() { return ResourceManager.GetString(Localization2.ResourceStrings.PU(), resourceCulture); }
        public static string ResourceText2123() { return ResourceManager.GetString(Localization2.ResourceStrings.Pu(), resourceCulture); }
        public static string ResourceText2133() { return ResourceManager.GetString(Localization2.ResourceStrings.PV(), resourceCulture); }
        public static string ResourceText2143() { return ResourceManager.GetString(Localization2.ResourceStrings.Pv(), resourceCulture); }
        public static string ResourceText2152() { return ResourceManager.GetString(Localization2.ResourceStrings.PW(), resourceCulture); }
        public static string ResourceText2162() { return ResourceManager.GetString(Localization2.ResourceStrings.Pw(), resourceCulture); }
        /// <summary>
        /// The class ends with this method. Its lookup uses the same ResourceManager and
        /// resourceCulture as every other method, so a change to either one affects this method
        /// just as it affects all the others.
        /// </summary>
        public static string ResourceText2172() { return ResourceManager.GetString(Localization2.ResourceStrings.PX(), resourceCulture); }
    }
}
