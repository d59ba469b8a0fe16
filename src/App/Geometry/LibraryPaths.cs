namespace App.Geometry
{
    /// <summary>
    /// Where the connector part's file lies: the library root and the file's path under it.
    /// </summary>
    public static class LibraryPaths
    {
        public static readonly string Root = nameof(Root);

        public static readonly string ConnectorFragment = nameof(ConnectorFragment);
    }
}
