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
    }
}
