namespace AnchorPlate
{
    /// <summary>
    /// The sizing panel's view modes (the mode combo lists them all, by index): each shows its own set of dimension rows
    /// (SizingPanel.ApplyMode).
    /// </summary>
    public enum Variant
    {
        Zero,
        One,
        Two,
        Three,
        Four
    }
}
