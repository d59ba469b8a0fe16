namespace AnchorPlate
{
    /// <summary>
    /// Which tab of the anchor-plate form is shown (each tab's Tag): the parameters, anchor, constraints, options and
    /// settings tabs, in that order.
    /// </summary>
    public enum Phase
    {
        Idle,
        Start,
        Running,
        Pause,
        Stop
    }
}
