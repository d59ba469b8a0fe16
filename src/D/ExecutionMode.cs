namespace D
{
    /// <summary>
    /// What the fill command does with a contour: Fill it with rods (the
    /// one kind its panel offers), or Hide (the default its plug-in sets before the command is built).
    /// </summary>
    public enum ExecutionMode
    {
        Hide,
        Fill,
    }
}
