namespace a
{
    /// <summary>
    /// Hidden names of the standard sketch files; each accessor returns its own name.
    /// </summary>
    public static class StandardNames
    {
        public static string B() => nameof(B);
    }
}
