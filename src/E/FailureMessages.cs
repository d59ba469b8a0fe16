namespace E
{
    /// <summary>
    /// Hidden message strings (each accessor returns its own name). 049's profile
    /// extrusion reports its failed build stages with them, 036's bent beam its refused picks (b: three points on a line,
    /// C: a radius above the limit).
    /// </summary>
    public static class FailureMessages
    {
        public static string l() => nameof(l);

        public static string aV() => nameof(aV);

        public static string ai() => nameof(ai);

        public static string ah() => nameof(ah);

        public static string L() => nameof(L);

        public static string aH() => nameof(aH);

        public static string K() => nameof(K);

        public static string aF() => nameof(aF);

        public static string b() => nameof(b);

        public static string C() => nameof(C);
    }
}
