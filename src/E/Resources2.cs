/*
 * Interface texts, each a one-line method returning its own name through nameof, so every value is
 * a compile-time constant equal to the method's spelling; nothing is stored, and calls may come in
 * any order. The class mixes short names with descriptive ones such as CreateChangesName, but both
 * kinds behave alike.
 */
namespace E
{
    /// <summary>
    /// Hidden interface texts shared by the parts: each accessor returns its own name.
    /// </summary>
    public static class Resources2
    {
        /// <summary>
        /// GO and Go differ only in letter case, as do FA and Fa, FB and Fb, FD and Fd, FG and Fg,
        /// FH and Fh, EK and eK, KA and kA, OX and Ox, and QY and Qy; compared without case, each
        /// pair is one text.
        /// </summary>
        public static string GO() => nameof(GO);
        public static string GN() => nameof(GN);
        public static string Go() => nameof(Go);
        public static string Ka() => nameof(Ka);
        public static string Kc() => nameof(Kc);
        public static string cB() => nameof(cB);
        public static string Hv() => nameof(Hv);
        /// <summary>
        /// d and E return the same texts as DefaultLcsNames.d and DefaultLcsNames.E, and C below
        /// the same as FailureMessages.C, so the values alone cannot show which class they came
        /// from.
        /// </summary>
        public static string d() => nameof(d);
        public static string E() => nameof(E);
        public static string iN() => nameof(iN);
        public static string iL() => nameof(iL);
        public static string il() => nameof(il);
        public static string jt() => nameof(jt);
        // 013's spiral stairs: captions, prompts, group names.
        public static string AxisPrompt() => nameof(AxisPrompt);
        /// <summary>
        /// The members from AxisPrompt on stand in ordinal name order, capitals before small
        /// letters, which helps find a name or place a new one.
        /// </summary>
        public static string B() => nameof(B);
        public static string BV() => nameof(BV);
        public static string C() => nameof(C);
        public static string CU() => nameof(CU);
        public static string CreateChangesName() => nameof(CreateChangesName);
        public static string Cz() => nameof(Cz);
        public static string DB() => nameof(DB);
        public static string EC() => nameof(EC);
        public static string EK() => nameof(EK);
        public static string EditChangesName() => nameof(EditChangesName);
        public static string EditorCaption() => nameof(EditorCaption);
        public static string FA() => nameof(FA);
        public static string FB() => nameof(FB);
        public static string FD() => nameof(FD);
        public static string FF() => nameof(FF);
        public static string FG() => nameof(FG);
        public static string FH() => nameof(FH);
        public static string FU() => nameof(FU);
        public static string Fa() => nameof(Fa);
        public static string FacePrompt() => nameof(FacePrompt);
        public static string Fb() => nameof(Fb);
        public static string Fd() => nameof(Fd);
        public static string Fg() => nameof(Fg);
        public static string Fh() => nameof(Fh);
        public static string FragmentPrompt() => nameof(FragmentPrompt);
        public static string Fv() => nameof(Fv);
        public static string GB() => nameof(GB);
        public static string Hg() => nameof(Hg);
        public static string HornsGroupName() => nameof(HornsGroupName);
        public static string Iw() => nameof(Iw);
        public static string JE() => nameof(JE);
        public static string JF() => nameof(JF);
        public static string JG() => nameof(JG);
        public static string KA() => nameof(KA);
        public static string KG() => nameof(KG);
        public static string KI() => nameof(KI);
        public static string KZ() => nameof(KZ);
        public static string Kj() => nameof(Kj);
        public static string LcsPrompt() => nameof(LcsPrompt);
        public static string Mj() => nameof(Mj);
        public static string NodePrompt() => nameof(NodePrompt);
        public static string OX() => nameof(OX);
        public static string Oj() => nameof(Oj);
        public static string Ox() => nameof(Ox);
        /// <summary>
        /// ParametersImage returns just the text ParametersImage; an image lookup by it needs a
        /// resource of exactly that name.
        /// </summary>
        public static string ParametersImage() => nameof(ParametersImage);
        public static string PlanePrompt() => nameof(PlanePrompt);
        public static string PointPrompt() => nameof(PointPrompt);
        public static string QV() => nameof(QV);
        public static string QY() => nameof(QY);
        public static string Qy() => nameof(Qy);
        /// <summary>
        /// RootGroupName returns a different text from GroupNames.RootName, whose value is
        /// RootName; the two do not name one group by value.
        /// </summary>
        public static string RootGroupName() => nameof(RootGroupName);
        public static string StairwayGroupName() => nameof(StairwayGroupName);
        public static string StepsGroupName() => nameof(StepsGroupName);
        /// <summary>
        /// aW returns the same text as ProductKeys.aW.
        /// </summary>
        public static string aW() => nameof(aW);
        public static string bv() => nameof(bv);
        public static string bx() => nameof(bx);
        public static string cT() => nameof(cT);
        public static string cb() => nameof(cb);
        public static string dw() => nameof(dw);
        public static string eD() => nameof(eD);
        public static string eK() => nameof(eK);
        public static string eT() => nameof(eT);
        public static string ew() => nameof(ew);
        public static string fQ() => nameof(fQ);
        public static string gA() => nameof(gA);
        public static string iK() => nameof(iK);
        public static string iW() => nameof(iW);
        public static string ij() => nameof(ij);
        public static string ik() => nameof(ik);
        public static string ix() => nameof(ix);
        public static string jl() => nameof(jl);
        public static string jn() => nameof(jn);
        public static string kA() => nameof(kA);
        public static string mv() => nameof(mv);
        /// <summary>
        /// Calls cost nothing beyond returning an interned constant string, so repeated reads need
        /// no caching.
        /// </summary>
        public static string mz() => nameof(mz);
    }
}
