namespace Attachments
{
    /// <summary>
    /// The kind of one row of holes in a bolted connection (written from 018's callers, which set Suppressed).
    /// </summary>
    public enum SuppressionFlag
    {
        None,
        Suppressed
    }
}
