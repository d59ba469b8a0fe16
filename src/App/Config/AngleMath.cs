namespace App.Config
{
    /// <summary>
    /// Angle conversions of the profile geometry (used by ArcEdge, LineEdge and SectionFragment).
    /// </summary>
    public static class AngleMath
    {
        /// <summary>The angle in degrees of an angle given in radians.</summary>
        public static double ToDegrees(double radians)
        {
            return radians * 180.0 / System.Math.PI;
        }

        /// <summary>The angle in radians of an angle given in degrees.</summary>
        public static double ToRadians(double degrees)
        {
            return degrees * System.Math.PI / 180.0;
        }
    }
}
