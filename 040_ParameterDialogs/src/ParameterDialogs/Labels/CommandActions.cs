namespace ParameterDialogs.Labels
{
    /// <summary>
    /// Hidden texts of the bolt commands' actions; each accessor returns its own name.
    /// </summary>
    public static class CommandActions
    {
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
    }
}
