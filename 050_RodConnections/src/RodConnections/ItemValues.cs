namespace RodConnections
{
    /// <summary>Captions of the run modes (hidden strings: each accessor returns its own name).</summary>
    public static class ItemValues
    {
        public static string GetStartText() => nameof(GetStartText);

        public static string GetStopText() => nameof(GetStopText);
    }
}
