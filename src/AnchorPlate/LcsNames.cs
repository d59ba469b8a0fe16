namespace AnchorPlate
{
    /// <summary>The two LCSs of a source fragment a plate can be placed on (T toggles them); hidden strings, each its own name.</summary>
    internal static class LcsNames
    {
        public static readonly string Primary = nameof(Primary);
        public static readonly string Secondary = nameof(Secondary);
    }
}
