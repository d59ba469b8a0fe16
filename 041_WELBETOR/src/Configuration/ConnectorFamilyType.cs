namespace Configuration
{
    /// <summary>
    /// A catalogue part's family: the families that come in variants rather than lengths are named. Written for the build
    /// from its callers.
    /// </summary>
    public enum ConnectorFamilyType
    {
        BoreHolePin,
        ClipAnchor,
        SingleSidedConnection,
        GroupBoltShort
    }
}
