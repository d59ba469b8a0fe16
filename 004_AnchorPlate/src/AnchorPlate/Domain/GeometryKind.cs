namespace AnchorPlate
{
    /// <summary>What a picked operation is to the anchor plates: an anchor plate (a part), or not. Written for the build from its callers.</summary>
    public enum GeometryKind
    {
        None,
        Part
    }
}
