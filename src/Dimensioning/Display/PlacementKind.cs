namespace Dimensioning.Display
{
    /// <summary>
    /// Display setting of a pattern (PatternSettings): the default that the settings reset to, or laid out by the
    /// element's pattern (FragmentMath.ApplyOperationParameters).
    /// </summary>
    public enum PlacementKind
    {
        Standard = 0,
        Patterned = 1
    }
}
