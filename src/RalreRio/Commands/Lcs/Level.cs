namespace RalreRio.Commands.Lcs
{
    /// <summary>
    /// The plugin's option set for level, with three values.
    /// </summary>
    internal enum Level
    {
        Level0,
        Level1,
        Level2,
    }
}
