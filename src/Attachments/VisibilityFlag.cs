namespace Attachments
{
    /// <summary>
    /// The shape of one row of holes in a bolted connection (018's callers set Hidden: a row that a
    /// part covers whole).
    /// </summary>
    public enum VisibilityFlag
    {
        None,
        Hidden
    }
}
