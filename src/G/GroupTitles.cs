namespace G
{
    /// <summary>The titles of the two nested groups the importer makes (hidden: their own names).</summary>
    internal static class GroupTitles
    {
        public static readonly string Primary = nameof(Primary);

        public static readonly string Secondary = nameof(Secondary);
    }
}
