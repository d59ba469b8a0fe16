namespace AnchorPlate
{
    /// <summary>
    /// Whether the beam sticks through the plate; the form sets Yes when there is no middle hole. Written for the
    /// build from its callers.
    /// </summary>
    public enum FifthChoiceKind
    {
        Yes = 0
    }
}
