namespace E
{
    /// <summary>
    /// Accessors of hidden error messages used by several parts; the table is not at hand, so each returns its own name.
    /// </summary>
    internal static class ErrorMessages
    {
        public static string t() => nameof(t);
        public static string pS() => nameof(pS);
        public static string aq() => nameof(aq);
        public static string aI() => nameof(aI);
        public static string aL() => nameof(aL);
    }
}
