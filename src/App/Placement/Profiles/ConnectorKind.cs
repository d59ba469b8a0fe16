namespace App.Placement.Profiles
{
    /// <summary>
    /// Position of a sectioned element (FeaturePlacer.Variant): how a bent profile's flanges lie.
    /// Not App.Placement.Connectors.ConnectorKind, which has the same name.
    /// </summary>
    public enum ConnectorKind : int
    {
        Default = 0,
        ZetaUp = 1,
        FlangesOut = 2,
        FlangesIn = 3,
        FlangesInReversed = 4,
        Channel = 5,
    }
}
