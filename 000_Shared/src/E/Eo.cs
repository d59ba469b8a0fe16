namespace E
{
    /// <summary>
    /// Hidden message strings (the accessors the parts call and no file holds: each returns its own name). 049's profile
    /// extrusion reports its failed build stages with them.
    /// </summary>
    public static class Eo
    {
        public static string l() => nameof(l);

        public static string aV() => nameof(aV);

        public static string ai() => nameof(ai);

        public static string ah() => nameof(ah);

        public static string L() => nameof(L);

        public static string aH() => nameof(aH);

        public static string K() => nameof(K);

        public static string aF() => nameof(aF);
    }
}
