namespace Dimensioning.Display
{
    /// <summary>
    /// Display setting of a pattern (PatternSettings): the default that the settings reset to, or the pattern taken
    /// from the element, whose gap the settings then copy (FragmentMath.ApplyOperationParameters).
    /// </summary>
    public enum PatternKind
    {
        Standard = 0,
        FromElement = 1
    }
}
