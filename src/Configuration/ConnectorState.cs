namespace Configuration
{
    /// <summary>
    /// A hole's state as the window and the hole panel set it: clearance or threaded, through or closed; and what a row's
    /// parameters describe, a bolt or a bore hole.
    /// </summary>
    public enum ConnectorState
    {
        Clearance,
        Threaded,
        Through,
        Closed,
        Bolt,
        BoreHole
    }
}
