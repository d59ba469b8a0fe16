namespace BeamDistribution
{
    /// <summary>
    /// Status bar prompts and automenu captions of the direction command; hidden strings, each returns its own name.
    /// </summary>
    internal static class Prompts
    {
        /// <summary>
        /// Each method returns its own identifier through nameof, so renaming a method also changes
        /// the string it returns.
        /// </summary>
        public static string Ib() => nameof(Ib);

        public static string JK() => nameof(JK);

        public static string JM() => nameof(JM);

        public static string JN() => nameof(JN);

        public static string JO() => nameof(JO);

        public static string JR() => nameof(JR);

        public static string Jb() => nameof(Jb);

        public static string Jd() => nameof(Jd);

        public static string Jj() => nameof(Jj);

        public static string Jl() => nameof(Jl);

        public static string Js() => nameof(Js);

        public static string Jt() => nameof(Jt);

        public static string Jw() => nameof(Jw);

        public static string Jy() => nameof(Jy);

        public static string gs() => nameof(gs);

        public static string iH() => nameof(iH);

        public static string jE() => nameof(jE);

        public static string jb() => nameof(jb);

        public static string je() => nameof(je);

        public static string js() => nameof(js);

        /// <summary>
        /// Every member follows the same pattern, so the prompt text can never be null or empty.
        /// </summary>
        public static string mP() => nameof(mP);
    }
}
