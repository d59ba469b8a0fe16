namespace AnchorPlate
{
    /// <summary>What a picked operation is to the anchor plates: an anchor plate (a part), or not.</summary>
    public enum GeometryKind
    {
        None,
        Part
    }
}
