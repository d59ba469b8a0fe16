namespace Configuration
{
    /// <summary>
    /// A catalogue part's family: the families that come in variants rather than lengths are named.
    /// </summary>
    public enum ConnectorFamilyType
    {
        BoreHolePin,
        ClipAnchor,
        SingleSidedConnection,
        GroupBoltShort
    }
}
