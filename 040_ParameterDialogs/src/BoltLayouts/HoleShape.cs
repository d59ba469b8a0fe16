namespace BoltLayouts
{
    /// <summary>
    /// The shape of a hole in a linear bolt array.
    /// </summary>
    public enum HoleShape
    {
        A,
        Round,
        Oval,
        Slot,
        HorizontalSlot,
        VerticalSlot
    }
}
