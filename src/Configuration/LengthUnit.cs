namespace Configuration
{
    /// <summary>
    /// The unit of the pack thicknesses the window offers.
    /// </summary>
    public enum LengthUnit
    {
        Metric,
        Inch
    }
}
