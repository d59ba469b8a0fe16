namespace e
{
    /// <summary>
    /// Tolerances (049's profile extrusion treats an angle within rq of zero as
    /// none).
    /// </summary>
    public static class eH
    {
        /// <summary>The angle below which a tilt or twist counts as none.</summary>
        public const double rq = 1e-9;
    }
}
