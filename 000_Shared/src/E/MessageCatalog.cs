namespace E
{
    /// <summary>
    /// Hidden message texts (the table is not in the repo and is not decoded): each accessor returns its own name.
    /// </summary>
    public static class MessageCatalog
    {
        public static string ag() => nameof(ag);
    }
}
