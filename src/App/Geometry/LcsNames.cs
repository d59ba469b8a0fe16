namespace App.Geometry
{
    /// <summary>
    /// Coordinate systems of the connector part's file.
    /// </summary>
    public static class LcsNames
    {
        public static readonly string Connector = nameof(Connector);
    }
}
