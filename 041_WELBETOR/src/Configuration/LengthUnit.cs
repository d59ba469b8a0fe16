namespace Configuration
{
    /// <summary>
    /// TODO
    /// </summary>
    public enum LengthUnit
    {
        Metric,
        Inch
    }
}
