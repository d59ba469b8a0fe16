namespace G
{
    /// <summary>The attribute a fragment's kind is written under (a hidden name: its own name).</summary>
    internal static class KindAttributes
    {
        public static readonly string KindKey = nameof(KindKey);
    }
}
