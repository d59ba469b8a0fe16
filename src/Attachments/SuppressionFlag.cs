namespace Attachments
{
    /// <summary>
    /// The kind of one row of holes in a bolted connection (018's callers set Suppressed).
    /// </summary>
    public enum SuppressionFlag
    {
        None,
        Suppressed
    }
}
