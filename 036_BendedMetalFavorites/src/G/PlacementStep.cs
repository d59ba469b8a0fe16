namespace G
{
    /// <summary>
    /// Step of a bent beam's placement (written for the build from its callers): the first, second and third point of the
    /// placement panel's steps, and picking an operation to edit.
    /// </summary>
    public enum PlacementStep
    {
        First,
        Second,
        Third,
        SelectOperation,
    }
}
