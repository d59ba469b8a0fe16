namespace Configuration
{
    /// <summary>
    /// The unit of the pack thicknesses the window offers. Written for the build from its callers.
    /// </summary>
    public enum LengthUnit
    {
        Metric,
        Inch
    }
}
