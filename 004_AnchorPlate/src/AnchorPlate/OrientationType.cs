namespace AnchorPlate
{
    /// <summary>
    /// The side of the plate the hole machining is made from. Written for the build from its callers.
    /// </summary>
    public enum OrientationType
    {
        Top = 0
    }
}
