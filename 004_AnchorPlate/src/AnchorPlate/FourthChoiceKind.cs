namespace AnchorPlate
{
    /// <summary>
    /// The middle hole's shape: None (no middle hole) and three shapes; Unknown is taken out of the list the
    /// panel offers. Written for the build from its callers (ParameterPanel2's label and visibility switches).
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
