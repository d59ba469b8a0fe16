namespace App.Geometry
{
    /// <summary>
    /// The reference coordinate system of a connector part that a fragment is placed on, unless the
    /// caller names another.
    /// </summary>
    public static class ConnectorNames
    {
        public static readonly string DefaultReference = nameof(DefaultReference);
    }
}
