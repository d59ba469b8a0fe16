namespace States
{
    /// <summary>
    /// The bore type of one section's hole in a bolted connection (018's callers only reset it).
    /// </summary>
    public enum ReferenceMode
    {
        None
    }
}
