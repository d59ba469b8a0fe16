namespace AnchorPlate
{
    /// <summary>
    /// How the holes of a pattern are given. ParameterDialogController sets FlagKind 0 for the custom layout
    /// and 1 for every other; the form sets Custom and Standard for the same cases: Custom is 0, Standard 1.
    /// RadiusAndCount is the saved payload's default, a name of its own.
    /// </summary>
    public enum FlagKind
    {
        Custom = 0,
        Standard = 1,
        RadiusAndCount = 2
    }
}
