namespace Dimensioning.Display
{
    /// <summary>
    /// Display setting of a pattern (PatternSettings); only the default that the settings reset to.
    /// </summary>
    public enum PlacementKind
    {
        Standard = 0
    }
}
