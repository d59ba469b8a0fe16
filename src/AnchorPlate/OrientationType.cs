namespace AnchorPlate
{
    /// <summary>
    /// The side of the plate the hole machining is made from.
    /// </summary>
    public enum OrientationType
    {
        Top = 0
    }
}
