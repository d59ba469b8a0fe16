namespace States
{
    /// <summary>
    /// How a mating part joined the bolted connection (written from 018's callers): picked directly (visible), or taken
    /// over from an operation or an external fragment (hidden).
    /// </summary>
    public enum Visibility
    {
        Visible,
        Hidden
    }
}
