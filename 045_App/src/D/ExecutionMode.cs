namespace D
{
    /// <summary>
    /// What the fill command does with a contour (written for the build from its callers in 045): Fill it with rods (the
    /// one kind its panel offers), or Hide (the default its plug-in sets before the command is built).
    /// </summary>
    public enum ExecutionMode
    {
        Hide,
        Fill,
    }
}
