namespace AnchorPlate
{
    /// <summary>
    /// Whether a second (mirrored) anchor plate is inserted. The command mirrors on Checked; the saved preset's No
    /// is the unchecked state.
    /// </summary>
    public enum SecondaryCheckState
    {
        Unchecked = 0,
        No = Unchecked,
        Checked = 1
    }
}
