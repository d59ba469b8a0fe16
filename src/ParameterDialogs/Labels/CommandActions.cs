namespace ParameterDialogs.Labels
{
    /// <summary>
    /// Hidden texts of the bolt commands' actions; each accessor returns its own name.
    /// </summary>
    public static class CommandActions
    {
        /// <summary>
        /// Each accessor returns its own identifier via nameof. Renaming one changes its text, and
        /// also the text of any named accessor below that forwards to it.
        /// </summary>
        public static string Qg() => nameof(Qg);

        public static string QH() => nameof(QH);

        public static string Qn() => nameof(Qn);

        public static string QO() => nameof(QO);

        public static string py() => nameof(py);

        public static string Qe() => nameof(Qe);

        public static string QC() => nameof(QC);

        public static string Qc() => nameof(Qc);

        public static string QD() => nameof(QD);

        public static string Qd() => nameof(Qd);

        public static string Qb() => nameof(Qb);

        public static string QE() => nameof(QE);

        public static string pt() => nameof(pt);

        public static string Qj() => nameof(Qj);

        public static string Qf() => nameof(Qf);

        public static string QG() => nameof(QG);

        public static string pX() => nameof(pX);

        public static string jl() => nameof(jl);

        public static string JE() => nameof(JE);

        public static string JG() => nameof(JG);

        public static string JF() => nameof(JF);

        public static string jd() => nameof(jd);

        public static string df() => nameof(df);

        public static string Iw() => nameof(Iw);

        public static string ji() => nameof(ji);

        public static string jj() => nameof(jj);

        public static string Iy() => nameof(Iy);

        public static string jt() => nameof(jt);

        public static string B() => nameof(B);

        public static string BV() => nameof(BV);

        public static string CU() => nameof(CU);

        public static string Cz() => nameof(Cz);

        public static string QA() => nameof(QA);

        public static string QF() => nameof(QF);

        public static string QI() => nameof(QI);

        public static string QJ() => nameof(QJ);

        public static string QK() => nameof(QK);

        public static string QL() => nameof(QL);

        public static string QM() => nameof(QM);

        public static string QN() => nameof(QN);

        public static string QR() => nameof(QR);

        public static string QY() => nameof(QY);

        public static string Qh() => nameof(Qh);

        public static string Qm() => nameof(Qm);

        public static string Qy() => nameof(Qy);

        public static string aW() => nameof(aW);

        public static string by() => nameof(by);

        public static string pT() => nameof(pT);

        public static string pU() => nameof(pU);

        public static string pV() => nameof(pV);

        public static string pZ() => nameof(pZ);

        public static string pr() => nameof(pr);

        public static string pu() => nameof(pu);

        public static string pv() => nameof(pv);

        public static string pz() => nameof(pz);

        public static string Qk() => nameof(Qk);

        public static string Qi() => nameof(Qi);

        public static string Hc() => nameof(Hc);

        public static string JQ() => nameof(JQ);

        public static string Jm() => nameof(Jm);

        public static string JO() => nameof(JO);

        public static string Jy() => nameof(Jy);

        public static string jA() => nameof(jA);

        public static string Jk() => nameof(Jk);

        public static string Jr() => nameof(Jr);

        public static string hB() => nameof(hB);

        public static string QP() => nameof(QP);

        public static string I() => nameof(I);

        public static string CY() => nameof(CY);

        public static string ct() => nameof(ct);

        public static string aO() => nameof(aO);

        public static string Hf() => nameof(Hf);

        // The bolted-connection command's names of the same texts (the marking command, their twin, reads the hidden
        // accessors above in the same places): the prompts of steps 1 to 8, the hints of the selection filters, and
        // the undo text (CommandLabels.s, which the marking command begins its changes with).
        public static string PromptStep1() => Hc();

        /// <summary>
        /// Step N forwards to the N-th of Hc, JQ, Jm, JO, Jy, jA, Jk, Jr. The marking command reads
        /// those directly, so pointing a step elsewhere makes the two commands show different
        /// prompts.
        /// </summary>
        public static string PromptStep2() => JQ();

        public static string PromptStep3() => Jm();

        public static string PromptStep4() => JO();

        public static string PromptStep5() => Jy();

        public static string PromptStep6() => jA();

        public static string PromptStep7() => Jk();

        public static string PromptStep8() => Jr();

        /// <summary>
        /// As with the prompts, each hint must keep the same accessor the marking command's filter
        /// reads, or the two commands' hints differ.
        /// </summary>
        public static string FilterNodeHint() => hB();

        public static string FilterOperationHint() => QP();

        public static string FilterWorkplaneHint() => I();

        public static string FilterFaceHint() => CY();

        public static string FilterAxisHint() => ct();

        public static string FilterSurfaceHint() => aO();

        public static string FilterLcsHint() => Hf();

        /// <summary>
        /// This is the only text here not taken from this class. Since the marking command also
        /// opens its changes with CommandLabels.s, both commands' undo steps read alike.
        /// </summary>
        public static string UndoText() => CommandLabels.s();

        /// <summary>
        /// These two have no hidden twin and return their own names.
        /// </summary>
        public static string IncompatibleBoltsMessage() => nameof(IncompatibleBoltsMessage);

        public static string WarningCaption() => nameof(WarningCaption);
    }
}
