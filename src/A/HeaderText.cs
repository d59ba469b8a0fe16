namespace A
{
    /// <summary>
    /// Column captions of the bore-hole configuration's tables: hidden strings,
    /// each accessor returns its own name.
    /// </summary>
    internal static class HeaderText
    {
        public static string C() => nameof(C);

        public static string b() => nameof(b);

        public static string c() => nameof(c);
    }
}
