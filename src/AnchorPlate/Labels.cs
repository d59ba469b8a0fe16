namespace AnchorPlate
{
    /// <summary>
    /// The anchor-plate panels' table keys, hidden strings: each gives its
    /// own name.
    /// </summary>
    internal static class Labels
    {
        public static string ChoiceGroupKey => nameof(ChoiceGroupKey);

        /// <summary>The column headers of the sizing tables: one hidden string, its own name.</summary>
        public static string[] CTX => new[] { nameof(CTX) };
    }
}
