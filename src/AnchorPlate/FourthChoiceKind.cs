namespace AnchorPlate
{
    /// <summary>
    /// The middle hole's shape: None (no middle hole) and three shapes; Unknown is taken out of the list the
    /// panel offers. ParameterPanel2's label and visibility switches read it.
    /// </summary>
    public enum FourthChoiceKind
    {
        None = 0,
        First = 1,
        Second = 2,
        Third = 3,
        Unknown = 4
    }
}
