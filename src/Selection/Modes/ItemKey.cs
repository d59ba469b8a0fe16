namespace Selection.Modes
{
    /// <summary>
    /// The groups of a direction dialog: the start (nothing picked yet), the profile, and the
    /// primary and secondary objects.
    /// </summary>
    public enum ItemKey
    {
        Start,
        Profile,
        Primary,
        Secondary
    }
}
