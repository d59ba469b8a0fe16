namespace G
{
    /// <summary>
    /// How a bent beam is placed (written for the build from its callers): by one, two or three points, in the order of
    /// the placement panel's list (036's ModelSetupPanel). The favourite's default, by points, is the loader's default
    /// method 2, the three points.
    /// </summary>
    public enum InsertMethod
    {
        OnePoint,
        TwoPoints,
        ThreePoints,
        ByPoints = ThreePoints,
    }
}
