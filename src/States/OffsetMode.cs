namespace States
{
    /// <summary>
    /// The machining of one section's hole in a bolted connection (018's callers only reset it).
    /// </summary>
    public enum OffsetMode
    {
        None
    }
}
