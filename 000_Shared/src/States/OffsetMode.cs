namespace States
{
    /// <summary>
    /// The machining of one section's hole in a bolted connection (written from 018's callers, which only reset it).
    /// </summary>
    public enum OffsetMode
    {
        None
    }
}
