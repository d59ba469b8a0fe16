namespace AnchorPlate
{
    /// <summary>
    /// Whether the anchor (the cylinder under the plate) is inserted. The command builds the anchor on Checked and
    /// removes it on Unchecked; the form sets Yes for the custom layout and the saved preset says Cylinder for
    /// 'insert the cylinder': both are the checked state.
    /// </summary>
    public enum PrimaryCheckState
    {
        Unchecked = 0,
        Checked = 1,
        Yes = Checked,
        Cylinder = Checked
    }
}
