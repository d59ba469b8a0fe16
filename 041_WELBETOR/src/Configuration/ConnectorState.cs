namespace Configuration
{
    /// <summary>
    /// TODO
    /// </summary>
    public enum ConnectorState
    {
        Bolt,
        BoreHole,
        Clearance,
        Threaded,
        Through,
        Closed
    }
}
