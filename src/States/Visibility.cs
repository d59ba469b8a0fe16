namespace States
{
    /// <summary>
    /// How a mating part joined the bolted connection: picked directly (visible), or taken
    /// over from an operation or an external fragment (hidden).
    /// </summary>
    public enum Visibility
    {
        Visible,
        Hidden,
        // The bolted-connection command's names: a part picked by hand is shown (Manual), one joined through a bolt's
        // operation is hidden (Auto), as 018's mating-part builder marks them.
        Manual = Visible,
        Auto = Hidden
    }
}
