/*
 * Provides 217 parameterless static accessors, each returning one localized string. Every accessor
 * gets a resource name from a method of Localization2.ResourceStrings and passes it, with the
 * shared resourceCulture, to ResourceManager.GetString, then returns that result unchanged.
 * Nothing is cached, so each call repeats both the name call and the lookup, and a change to
 * resourceCulture takes effect on the next call. Accessors are paired with name methods in a fixed
 * alphabetical order, and the number in an accessor's name is the only thing that ties a caller to
 * one resource entry.
 */
namespace Localization {
    public partial class ResourceStrings2 {

        /// <summary>
        /// ResourceString001 reads the entry whose name rB() returns. Under .NET's
        /// ResourceManager.GetString, a null culture means the current UI culture is used. A
        /// culture that lacks the entry falls back through its parent cultures to the neutral
        /// resources, and a name found nowhere gives null. Callers of any accessor here should
        /// therefore be ready for a null result.
        /// </summary>
        public static string ResourceString001() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rB(), resourceCulture);
        }

        /// <summary>
        /// The name methods come in pairs that share a letter: the first has an upper-case second
        /// letter and the second a lower-case one. Odd-numbered accessors call the upper-case form
        /// and even-numbered ones the lower-case form, so 001 calls rB, 002 calls rb, 003 calls rC
        /// and 004 calls rc.
        /// </summary>
        public static string ResourceString002() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rb(), resourceCulture);
        }

        /// <summary>
        /// GetString throws ArgumentNullException when the name argument is null. It throws
        /// InvalidOperationException when the entry exists but is not a string, and
        /// MissingManifestResourceException when no usable resources can be located. None of these
        /// are caught here, so any of them reaches the caller of the accessor.
        /// </summary>
        public static string ResourceString003() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rC(), resourceCulture);
        }

        public static string ResourceString004() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rc(), resourceCulture);
        }

        /// <summary>
        /// C# evaluates arguments left to right. The name method therefore runs before
        /// resourceCulture is read, and an exception from the name method leaves this method before
        /// any lookup happens.
        /// </summary>
        public static string ResourceString005() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rD(), resourceCulture);
        }

        public static string ResourceString006() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rd(), resourceCulture);
        }

        /// <summary>
        /// Worked example: an odd accessor number n within the r group calls the ((n+1)/2)th letter
        /// counting from B. For 007, (7+1)/2 = 4, and B, C, D, E gives E, so the upper-case name
        /// method for E is used.
        /// </summary>
        public static string ResourceString007() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rE(), resourceCulture);
        }

        public static string ResourceString008() {
            return ResourceManager.GetString(Localization2.ResourceStrings.re(), resourceCulture);
        }

        public static string ResourceString009() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rF(), resourceCulture);
        }

        public static string ResourceString010() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rf(), resourceCulture);
        }

        /// <summary>
        /// A static method can reach resourceCulture without an instance only if it is a
        /// class-level value. Every accessor in this class therefore shares one culture setting,
        /// and switching it switches the language of all 217 at once.
        /// </summary>
        public static string ResourceString011() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rG(), resourceCulture);
        }

        public static string ResourceString012() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rg(), resourceCulture);
        }

        public static string ResourceString013() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rH(), resourceCulture);
        }

        public static string ResourceString014() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rh(), resourceCulture);
        }

        /// <summary>
        /// The link between an accessor and its text is nothing more than the string the name
        /// method returns. Changing that string, or pointing an accessor at a different name
        /// method, still compiles but silently changes what every caller of that accessor receives.
        /// </summary>
        public static string ResourceString015() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rI(), resourceCulture);
        }

        public static string ResourceString016() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ri(), resourceCulture);
        }

        public static string ResourceString017() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rJ(), resourceCulture);
        }

        public static string ResourceString018() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rj(), resourceCulture);
        }

        public static string ResourceString019() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rK(), resourceCulture);
        }

        public static string ResourceString020() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rk(), resourceCulture);
        }

        public static string ResourceString021() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rL(), resourceCulture);
        }

        public static string ResourceString022() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rl(), resourceCulture);
        }

        public static string ResourceString023() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rM(), resourceCulture);
        }

        public static string ResourceString024() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rm(), resourceCulture);
        }

        /// <summary>
        /// Worked example: 025 is odd, so it uses an upper-case form, and (25+1)/2 = 13. Counting
        /// thirteen letters from B (B through N) lands on N, which matches the name method called
        /// here.
        /// </summary>
        public static string ResourceString025() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rN(), resourceCulture);
        }

        public static string ResourceString026() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rn(), resourceCulture);
        }

        public static string ResourceString027() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rO(), resourceCulture);
        }

        public static string ResourceString028() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ro(), resourceCulture);
        }

        public static string ResourceString029() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rP(), resourceCulture);
        }

        public static string ResourceString030() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rp(), resourceCulture);
        }

        public static string ResourceString031() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rQ(), resourceCulture);
        }

        public static string ResourceString032() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rq(), resourceCulture);
        }

        public static string ResourceString033() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rR(), resourceCulture);
        }

        public static string ResourceString034() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rr(), resourceCulture);
        }

        public static string ResourceString035() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rS(), resourceCulture);
        }

        public static string ResourceString036() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rs(), resourceCulture);
        }

        public static string ResourceString037() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rT(), resourceCulture);
        }

        public static string ResourceString038() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rt(), resourceCulture);
        }

        /// <summary>
        /// Callers refer to texts only by these numbers. Inserting a new accessor between two
        /// existing ones would shift the number-to-name correspondence for every later accessor.
        /// Keeping the pattern therefore means adding new accessors after the last one.
        /// </summary>
        public static string ResourceString039() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rU(), resourceCulture);
        }

        public static string ResourceString040() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ru(), resourceCulture);
        }

        public static string ResourceString041() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rV(), resourceCulture);
        }

        public static string ResourceString042() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rv(), resourceCulture);
        }

        public static string ResourceString043() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rW(), resourceCulture);
        }

        public static string ResourceString044() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rw(), resourceCulture);
        }

        public static string ResourceString045() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rX(), resourceCulture);
        }

        public static string ResourceString046() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rx(), resourceCulture);
        }

        public static string ResourceString047() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rY(), resourceCulture);
        }

        public static string ResourceString048() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ry(), resourceCulture);
        }

        public static string ResourceString049() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rZ(), resourceCulture);
        }

        /// <summary>
        /// ResourceString050 finishes the r group. With rB as the first letter and rz as the last,
        /// the 25 letters B through Z fill exactly 50 accessors.
        /// </summary>
        public static string ResourceString050() {
            return ResourceManager.GetString(Localization2.ResourceStrings.rz(), resourceCulture);
        }

        /// <summary>
        /// From 051 the names start with S. The letters restart at A, so 051 calls SA and 052 calls
        /// Sa.
        /// </summary>
        public static string ResourceString051() {
            return ResourceManager.GetString(Localization2.ResourceStrings.SA(), resourceCulture);
        }

        public static string ResourceString052() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Sa(), resourceCulture);
        }

        public static string ResourceString053() {
            return ResourceManager.GetString(Localization2.ResourceStrings.SB(), resourceCulture);
        }

        public static string ResourceString054() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Sb(), resourceCulture);
        }

        public static string ResourceString055() {
            return ResourceManager.GetString(Localization2.ResourceStrings.SC(), resourceCulture);
        }

        public static string ResourceString056() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Sc(), resourceCulture);
        }

        public static string ResourceString057() {
            return ResourceManager.GetString(Localization2.ResourceStrings.SD(), resourceCulture);
        }

        public static string ResourceString058() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Sd(), resourceCulture);
        }

        public static string ResourceString059() {
            return ResourceManager.GetString(Localization2.ResourceStrings.SE(), resourceCulture);
        }

        public static string ResourceString060() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Se(), resourceCulture);
        }

        public static string ResourceString061() {
            return ResourceManager.GetString(Localization2.ResourceStrings.SF(), resourceCulture);
        }

        public static string ResourceString062() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Sf(), resourceCulture);
        }

        public static string ResourceString063() {
            return ResourceManager.GetString(Localization2.ResourceStrings.SG(), resourceCulture);
        }

        public static string ResourceString064() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Sg(), resourceCulture);
        }

        public static string ResourceString065() {
            return ResourceManager.GetString(Localization2.ResourceStrings.SH(), resourceCulture);
        }

        public static string ResourceString066() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Sh(), resourceCulture);
        }

        public static string ResourceString067() {
            return ResourceManager.GetString(Localization2.ResourceStrings.SI(), resourceCulture);
        }

        public static string ResourceString068() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Si(), resourceCulture);
        }

        public static string ResourceString069() {
            return ResourceManager.GetString(Localization2.ResourceStrings.SJ(), resourceCulture);
        }

        public static string ResourceString070() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Sj(), resourceCulture);
        }

        public static string ResourceString071() {
            return ResourceManager.GetString(Localization2.ResourceStrings.SK(), resourceCulture);
        }

        public static string ResourceString072() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Sk(), resourceCulture);
        }

        public static string ResourceString073() {
            return ResourceManager.GetString(Localization2.ResourceStrings.SL(), resourceCulture);
        }

        public static string ResourceString074() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Sl(), resourceCulture);
        }

        public static string ResourceString075() {
            return ResourceManager.GetString(Localization2.ResourceStrings.SM(), resourceCulture);
        }

        /// <summary>
        /// Worked example within the S group: 076 minus the 50 r accessors gives position 26. That
        /// is the even member of pair 13, and the thirteenth letter from A is M, so the lower-case
        /// M form is called.
        /// </summary>
        public static string ResourceString076() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Sm(), resourceCulture);
        }

        public static string ResourceString077() {
            return ResourceManager.GetString(Localization2.ResourceStrings.SN(), resourceCulture);
        }

        public static string ResourceString078() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Sn(), resourceCulture);
        }

        public static string ResourceString079() {
            return ResourceManager.GetString(Localization2.ResourceStrings.SO(), resourceCulture);
        }

        public static string ResourceString080() {
            return ResourceManager.GetString(Localization2.ResourceStrings.So(), resourceCulture);
        }

        public static string ResourceString081() {
            return ResourceManager.GetString(Localization2.ResourceStrings.SP(), resourceCulture);
        }

        public static string ResourceString082() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Sp(), resourceCulture);
        }

        public static string ResourceString083() {
            return ResourceManager.GetString(Localization2.ResourceStrings.SQ(), resourceCulture);
        }

        public static string ResourceString084() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Sq(), resourceCulture);
        }

        public static string ResourceString085() {
            return ResourceManager.GetString(Localization2.ResourceStrings.SR(), resourceCulture);
        }

        public static string ResourceString086() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Sr(), resourceCulture);
        }

        public static string ResourceString087() {
            return ResourceManager.GetString(Localization2.ResourceStrings.SS(), resourceCulture);
        }

        public static string ResourceString088() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Ss(), resourceCulture);
        }

        public static string ResourceString089() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ST(), resourceCulture);
        }

        public static string ResourceString090() {
            return ResourceManager.GetString(Localization2.ResourceStrings.St(), resourceCulture);
        }

        public static string ResourceString091() {
            return ResourceManager.GetString(Localization2.ResourceStrings.SU(), resourceCulture);
        }

        public static string ResourceString092() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Su(), resourceCulture);
        }

        public static string ResourceString093() {
            return ResourceManager.GetString(Localization2.ResourceStrings.SV(), resourceCulture);
        }

        public static string ResourceString094() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Sv(), resourceCulture);
        }

        public static string ResourceString095() {
            return ResourceManager.GetString(Localization2.ResourceStrings.SW(), resourceCulture);
        }

        public static string ResourceString096() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Sw(), resourceCulture);
        }

        public static string ResourceString097() {
            return ResourceManager.GetString(Localization2.ResourceStrings.SX(), resourceCulture);
        }

        public static string ResourceString098() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Sx(), resourceCulture);
        }

        public static string ResourceString099() {
            return ResourceManager.GetString(Localization2.ResourceStrings.SY(), resourceCulture);
        }

        public static string ResourceString100() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Sy(), resourceCulture);
        }

        public static string ResourceString101() {
            return ResourceManager.GetString(Localization2.ResourceStrings.SZ(), resourceCulture);
        }

        /// <summary>
        /// ResourceString102 finishes the S group. It covers all 26 letters A through Z, so it
        /// fills 52 accessors, 051 through 102.
        /// </summary>
        public static string ResourceString102() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Sz(), resourceCulture);
        }

        /// <summary>
        /// From 103 the names start with lower-case s, again beginning at A with the upper-case
        /// form.
        /// </summary>
        public static string ResourceString103() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sA(), resourceCulture);
        }

        public static string ResourceString104() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sa(), resourceCulture);
        }

        public static string ResourceString105() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sB(), resourceCulture);
        }

        public static string ResourceString106() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sb(), resourceCulture);
        }

        public static string ResourceString107() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sC(), resourceCulture);
        }

        public static string ResourceString108() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sc(), resourceCulture);
        }

        public static string ResourceString109() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sD(), resourceCulture);
        }

        public static string ResourceString110() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sd(), resourceCulture);
        }

        public static string ResourceString111() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sE(), resourceCulture);
        }

        public static string ResourceString112() {
            return ResourceManager.GetString(Localization2.ResourceStrings.se(), resourceCulture);
        }

        public static string ResourceString113() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sF(), resourceCulture);
        }

        public static string ResourceString114() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sf(), resourceCulture);
        }

        public static string ResourceString115() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sG(), resourceCulture);
        }

        public static string ResourceString116() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sg(), resourceCulture);
        }

        public static string ResourceString117() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sH(), resourceCulture);
        }

        public static string ResourceString118() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sh(), resourceCulture);
        }

        public static string ResourceString119() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sI(), resourceCulture);
        }

        public static string ResourceString120() {
            return ResourceManager.GetString(Localization2.ResourceStrings.si(), resourceCulture);
        }

        public static string ResourceString121() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sJ(), resourceCulture);
        }

        public static string ResourceString122() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sj(), resourceCulture);
        }

        public static string ResourceString123() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sK(), resourceCulture);
        }

        public static string ResourceString124() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sk(), resourceCulture);
        }

        public static string ResourceString125() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sL(), resourceCulture);
        }

        public static string ResourceString126() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sl(), resourceCulture);
        }

        public static string ResourceString127() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sM(), resourceCulture);
        }

        public static string ResourceString128() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sm(), resourceCulture);
        }

        /// <summary>
        /// Worked example: 129 minus 102 gives position 27 in the s group. That is odd, so it uses
        /// the upper-case form of pair (27+1)/2 = 14, and the fourteenth letter from A is N.
        /// </summary>
        public static string ResourceString129() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sN(), resourceCulture);
        }

        public static string ResourceString130() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sn(), resourceCulture);
        }

        public static string ResourceString131() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sO(), resourceCulture);
        }

        public static string ResourceString132() {
            return ResourceManager.GetString(Localization2.ResourceStrings.so(), resourceCulture);
        }

        public static string ResourceString133() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sP(), resourceCulture);
        }

        public static string ResourceString134() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sp(), resourceCulture);
        }

        public static string ResourceString135() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sQ(), resourceCulture);
        }

        public static string ResourceString136() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sq(), resourceCulture);
        }

        public static string ResourceString137() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sR(), resourceCulture);
        }

        public static string ResourceString138() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sr(), resourceCulture);
        }

        public static string ResourceString139() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sS(), resourceCulture);
        }

        public static string ResourceString140() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ss(), resourceCulture);
        }

        public static string ResourceString141() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sT(), resourceCulture);
        }

        public static string ResourceString142() {
            return ResourceManager.GetString(Localization2.ResourceStrings.st(), resourceCulture);
        }

        public static string ResourceString143() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sU(), resourceCulture);
        }

        public static string ResourceString144() {
            return ResourceManager.GetString(Localization2.ResourceStrings.su(), resourceCulture);
        }

        public static string ResourceString145() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sV(), resourceCulture);
        }

        public static string ResourceString146() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sv(), resourceCulture);
        }

        public static string ResourceString147() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sW(), resourceCulture);
        }

        public static string ResourceString148() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sw(), resourceCulture);
        }

        public static string ResourceString149() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sX(), resourceCulture);
        }

        public static string ResourceString150() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sx(), resourceCulture);
        }

        public static string ResourceString151() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sY(), resourceCulture);
        }

        public static string ResourceString152() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sy(), resourceCulture);
        }

        public static string ResourceString153() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sZ(), resourceCulture);
        }

        /// <summary>
        /// ResourceString154 finishes the s group, which, like S, spans 52 accessors (103 through
        /// 154).
        /// </summary>
        public static string ResourceString154() {
            return ResourceManager.GetString(Localization2.ResourceStrings.sz(), resourceCulture);
        }

        /// <summary>
        /// From 155 the names start with T, restarting at A with the upper-case form.
        /// </summary>
        public static string ResourceString155() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TA(), resourceCulture);
        }

        public static string ResourceString156() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Ta(), resourceCulture);
        }

        public static string ResourceString157() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TB(), resourceCulture);
        }

        public static string ResourceString158() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Tb(), resourceCulture);
        }

        public static string ResourceString159() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TC(), resourceCulture);
        }

        public static string ResourceString160() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Tc(), resourceCulture);
        }

        public static string ResourceString161() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TD(), resourceCulture);
        }

        public static string ResourceString162() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Td(), resourceCulture);
        }

        public static string ResourceString163() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TE(), resourceCulture);
        }

        public static string ResourceString164() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Te(), resourceCulture);
        }

        public static string ResourceString165() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TF(), resourceCulture);
        }

        public static string ResourceString166() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Tf(), resourceCulture);
        }

        public static string ResourceString167() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TG(), resourceCulture);
        }

        public static string ResourceString168() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Tg(), resourceCulture);
        }

        public static string ResourceString169() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TH(), resourceCulture);
        }

        public static string ResourceString170() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Th(), resourceCulture);
        }

        public static string ResourceString171() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TI(), resourceCulture);
        }

        public static string ResourceString172() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Ti(), resourceCulture);
        }

        public static string ResourceString173() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TJ(), resourceCulture);
        }

        public static string ResourceString174() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Tj(), resourceCulture);
        }

        public static string ResourceString175() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TK(), resourceCulture);
        }

        public static string ResourceString176() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Tk(), resourceCulture);
        }

        public static string ResourceString177() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TL(), resourceCulture);
        }

        public static string ResourceString178() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Tl(), resourceCulture);
        }

        public static string ResourceString179() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TM(), resourceCulture);
        }

        public static string ResourceString180() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Tm(), resourceCulture);
        }

        /// <summary>
        /// Worked example: 181 minus 154 gives position 27 in the T group. That is the odd member
        /// of pair 14, which selects the upper-case N form, the same arithmetic as in the s group.
        /// </summary>
        public static string ResourceString181() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TN(), resourceCulture);
        }

        public static string ResourceString182() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Tn(), resourceCulture);
        }

        public static string ResourceString183() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TO(), resourceCulture);
        }

        public static string ResourceString184() {
            return ResourceManager.GetString(Localization2.ResourceStrings.To(), resourceCulture);
        }

        public static string ResourceString185() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TP(), resourceCulture);
        }

        public static string ResourceString186() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Tp(), resourceCulture);
        }

        public static string ResourceString187() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TQ(), resourceCulture);
        }

        public static string ResourceString188() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Tq(), resourceCulture);
        }

        public static string ResourceString189() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TR(), resourceCulture);
        }

        public static string ResourceString190() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Tr(), resourceCulture);
        }

        public static string ResourceString191() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TS(), resourceCulture);
        }

        public static string ResourceString192() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Ts(), resourceCulture);
        }

        public static string ResourceString193() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TT(), resourceCulture);
        }

        public static string ResourceString194() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Tt(), resourceCulture);
        }

        public static string ResourceString195() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TU(), resourceCulture);
        }

        public static string ResourceString196() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Tu(), resourceCulture);
        }

        public static string ResourceString197() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TV(), resourceCulture);
        }

        public static string ResourceString198() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Tv(), resourceCulture);
        }

        public static string ResourceString199() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TW(), resourceCulture);
        }

        public static string ResourceString200() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Tw(), resourceCulture);
        }

        public static string ResourceString201() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TX(), resourceCulture);
        }

        public static string ResourceString202() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Tx(), resourceCulture);
        }

        public static string ResourceString203() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TY(), resourceCulture);
        }

        public static string ResourceString204() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Ty(), resourceCulture);
        }

        public static string ResourceString205() {
            return ResourceManager.GetString(Localization2.ResourceStrings.TZ(), resourceCulture);
        }

        /// <summary>
        /// ResourceString206 finishes the T group, 52 accessors from 155 through 206.
        /// </summary>
        public static string ResourceString206() {
            return ResourceManager.GetString(Localization2.ResourceStrings.Tz(), resourceCulture);
        }

        /// <summary>
        /// From 207 the names start with lower-case t. 207 calls tA and 208 calls ta.
        /// </summary>
        public static string ResourceString207() {
            return ResourceManager.GetString(Localization2.ResourceStrings.tA(), resourceCulture);
        }

        public static string ResourceString208() {
            return ResourceManager.GetString(Localization2.ResourceStrings.ta(), resourceCulture);
        }

        public static string ResourceString209() {
            return ResourceManager.GetString(Localization2.ResourceStrings.tB(), resourceCulture);
        }

        public static string ResourceString210() {
            return ResourceManager.GetString(Localization2.ResourceStrings.tb(), resourceCulture);
        }

        public static string ResourceString211() {
            return ResourceManager.GetString(Localization2.ResourceStrings.tC(), resourceCulture);
        }

        public static string ResourceString212() {
            return ResourceManager.GetString(Localization2.ResourceStrings.tc(), resourceCulture);
        }

        /// <summary>
        /// Worked example: 213 minus 206 gives position 7 in the t group. That is odd, so it uses
        /// pair (7+1)/2 = 4, which is D in upper-case form.
        /// </summary>
        public static string ResourceString213() {
            return ResourceManager.GetString(Localization2.ResourceStrings.tD(), resourceCulture);
        }

        public static string ResourceString214() {
            return ResourceManager.GetString(Localization2.ResourceStrings.td(), resourceCulture);
        }

        public static string ResourceString215() {
            return ResourceManager.GetString(Localization2.ResourceStrings.tE(), resourceCulture);
        }

        public static string ResourceString216() {
            return ResourceManager.GetString(Localization2.ResourceStrings.te(), resourceCulture);
        }

        /// <summary>
        /// ResourceString217 is the last accessor. It uses the upper-case form for F, so the t
        /// group holds eleven accessors, 207 through 217, running from tA to tF. The last complete
        /// odd and even pair is 215 and 216.
        /// </summary>
        public static string ResourceString217() {
            return ResourceManager.GetString(Localization2.ResourceStrings.tF(), resourceCulture);
        }
    }
}
