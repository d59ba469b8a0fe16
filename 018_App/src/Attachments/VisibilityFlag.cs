namespace Attachments
{
    /// <summary>
    /// The shape of one row of holes in a bolted connection (written from 018's callers, which set Hidden: a row that a
    /// part covers whole).
    /// </summary>
    public enum VisibilityFlag
    {
        None,
        Hidden
    }
}
