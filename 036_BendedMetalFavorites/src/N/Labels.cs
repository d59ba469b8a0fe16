namespace N
{
    /// <summary>
    /// Hidden strings of the bent beam's parameter panel (written for the build: each accessor returns its own name).
    /// </summary>
    internal static class Labels
    {
        public static string BO() => nameof(BO);
        public static string Bh() => nameof(Bh);
        public static string O() => nameof(O);
        public static string R() => nameof(R);
        public static string aV() => nameof(aV);
        public static string aY() => nameof(aY);
        public static string ao() => nameof(ao);
        public static string az() => nameof(az);
        public static string bG() => nameof(bG);
        public static string l() => nameof(l);
        public static string m() => nameof(m);
        public static string n() => nameof(n);
    }
}
