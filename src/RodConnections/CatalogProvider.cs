namespace RodConnections
{
    /// <summary>Captions of the load modes (hidden strings: each accessor returns its own name).</summary>
    public static class CatalogProvider
    {
        public static string GetManualText() => nameof(GetManualText);

        public static string GetAutomaticText() => nameof(GetAutomaticText);

        public static string GetHybridText() => nameof(GetHybridText);
    }
}
