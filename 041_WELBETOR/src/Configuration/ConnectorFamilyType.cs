namespace Configuration
{
    /// <summary>
    /// TODO
    /// </summary>
    public enum ConnectorFamilyType
    {
        BoreHolePin,
        ClipAnchor,
        SingleSidedConnection,
        GroupBoltShort
    }
}
