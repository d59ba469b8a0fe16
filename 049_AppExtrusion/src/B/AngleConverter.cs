using System;

namespace B
{
    /// <summary>
    /// Degrees and radians (written for the build from its callers: 049's bends turn their frames and profile offsets by
    /// angles given in degrees, and report arc angles measured in radians in degrees).
    /// </summary>
    public static class AngleConverter
    {
        /// <summary>Degrees to radians.</summary>
        public static double A(double degrees) => degrees * Math.PI / 180.0;

        /// <summary>Radians to degrees.</summary>
        public static double a(double radians) => radians * 180.0 / Math.PI;

        public static double ToRadians(double degrees) => A(degrees);

        public static double ToDegrees(double radians) => a(radians);
    }
}
