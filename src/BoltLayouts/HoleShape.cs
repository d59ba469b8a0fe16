namespace BoltLayouts
{
    /// <summary>
    /// The shape of a hole in a linear bolt array. The editor names the two slotted shapes Slot and Oval (both make a
    /// long hole), the layout panel HorizontalSlot and VerticalSlot: they are one pair of values.
    /// </summary>
    public enum HoleShape
    {
        A,
        Round,
        Oval,
        Slot,
        HorizontalSlot = Slot,
        VerticalSlot = Oval
    }
}
