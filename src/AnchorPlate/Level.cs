namespace AnchorPlate
{
    /// <summary>
    /// The command's step, which decides which automenu button idles (ConnectorMenuBuilder): First (pick the
    /// placement), Third (a source is picked), Fifth, Sixth, Seventh; Below turns the option buttons off.
    /// </summary>
    public enum Level
    {
        Below = 0,
        First = 1,
        Third = 3,
        Fifth = 5,
        Sixth = 6,
        Seventh = 7
    }
}
