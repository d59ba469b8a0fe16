namespace AnchorPlate
{
    /// <summary>
    /// The kind of the plate's material (the profile combo's selected index). Written for the build from its callers.
    /// </summary>
    public enum ThirdChoiceKind
    {
        Hotrolled = 0
    }
}
