namespace AnchorPlate
{
    /// <summary>What an operation of the document is to the anchor plates: an anchor plate's layout, or nothing of theirs.</summary>
    public enum ObjectKind
    {
        None,
        LAYOUT_ANCHOR_PLATE
    }
}
