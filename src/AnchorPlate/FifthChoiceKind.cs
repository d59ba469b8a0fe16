namespace AnchorPlate
{
    /// <summary>
    /// Whether the beam sticks through the plate: the form shows it as a check box (Yes is its checked state) and sets
    /// Yes when there is no middle hole.
    /// </summary>
    public enum FifthChoiceKind
    {
        Yes = 1
    }
}
