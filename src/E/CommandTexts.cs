namespace E
{
    /// <summary>
    /// Hidden strings of the commands: each accessor returns its own name.
    /// </summary>
    public static class CommandTexts
    {
        public static string CC() => nameof(CC);
        public static string hB() => nameof(hB);
        public static string QP() => nameof(QP);
        public static string Cb() => nameof(Cb);
        public static string Hu() => nameof(Hu);
        public static string Hg() => nameof(Hg);
    }
}
