namespace AnchorPlate
{
    /// <summary>
    /// The kind of the plate's material (the profile combo's selected index).
    /// </summary>
    public enum ThirdChoiceKind
    {
        Hotrolled = 0
    }
}
