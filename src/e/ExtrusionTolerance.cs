namespace e
{
    /// <summary>
    /// Tolerances (049's profile extrusion treats an angle within Angle of zero as
    /// none).
    /// </summary>
    public static class ExtrusionTolerance
    {
        /// <summary>The angle below which a tilt or twist counts as none.</summary>
        public const double Angle = 1e-9;
    }
}
