using System;

namespace B
{
    /// <summary>
    /// Degrees and radians (049's bends turn their frames and profile offsets by
    /// angles given in degrees, and report arc angles measured in radians in degrees; 057's platform layout writes its
    /// calculated angles in degrees with a()).
    /// </summary>
    public static class AngleConverter
    {
        /// <summary>Degrees to radians.</summary>
        public static double A(double degrees) => degrees * Math.PI / 180.0;

        /// <summary>Radians to degrees.</summary>
        public static double a(double radians) => radians * 180.0 / Math.PI;

        public static double ToRadians(double degrees) => A(degrees);

        public static double ToDegrees(double radians) => a(radians);

        /// <summary>Degrees to radians (057's fragment reader takes a flight's gradient angle back so).</summary>
        public static double Convert(double degrees) => A(degrees);
    }
}
