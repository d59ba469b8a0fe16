namespace Geometry {
    using System;

    /// <summary>
    /// Definiert verschiedene Extensionmethods für den Math-Bereich
    /// </summary>
    public static class AngleExtensions {

        /// <summary>
        /// Konvertiert einen Winkel im Gradmaß in ein Winkel im Bogenmaß
        /// </summary>
        /// <param name="angle">Winkel im Gradmaß</param>
        public static double ToRadians(this double angle) {
            // Degrees times π/180, e.g. 180 gives π and 90 gives about 1.5708.
            return (System.Math.PI / 180.0) * angle;
        }

        /// <summary>
        /// Konvertiert einen Winkel im Bogenmaß in ein Winkel im Gradmaß
        /// </summary>
        /// <param name="angle">Winkel im Bogenmaß</param>
        public static double ToDegrees(this double angle) {
            // Radians times 180/π, e.g. π/2 gives 90.
            return angle * (180.0 / System.Math.PI);
        }
    }
}
