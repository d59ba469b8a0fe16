namespace Dimensioning.Display
{
    /// <summary>
    /// Display setting of a pattern (PatternSettings); only the default that the settings reset to.
    /// </summary>
    public enum PatternKind
    {
        Standard = 0
    }
}
