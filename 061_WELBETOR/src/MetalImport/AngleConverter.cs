using System;

namespace MetalImport
{
    /// <summary>
    /// Converts angles between radians (as the TMF file stores them) and degrees (as the fragments take them).
    /// </summary>
    internal static class AngleConverter
    {
        public static double ToDegrees(double radians) => radians * 180.0 / Math.PI;

        public static double ToRadians(double degrees) => degrees * Math.PI / 180.0;
    }
}
