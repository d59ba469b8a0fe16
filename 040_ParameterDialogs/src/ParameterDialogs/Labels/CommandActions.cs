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
    }
}
