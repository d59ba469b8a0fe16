namespace E
{
    /// <summary>The name of the object group the importer gathers converted fragments under (hidden: its own name).</summary>
    internal static class GroupNames
    {
        public static string RootName() => nameof(RootName);
    }
}
