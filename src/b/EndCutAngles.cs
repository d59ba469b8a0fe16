using System;

namespace b
{
    /// <summary>
    /// CutStockOptimizer's angle converter.
    /// Brings end-cut angles (radians) into (-pi/2, pi/2] and makes those within the tolerance of a square cut exactly 0.</summary>
    public static class EndCutAngles
    {
        public static void NormalizeAngles(ref double angle1, ref double angle2, ref double angle3, ref double angle4, double tolerance)
        {
            angle1 = Normalize(angle1, tolerance);
            angle2 = Normalize(angle2, tolerance);
            angle3 = Normalize(angle3, tolerance);
            angle4 = Normalize(angle4, tolerance);
        }

        private static double Normalize(double angle, double tolerance)
        {
            if (double.IsNaN(angle) || double.IsInfinity(angle))
                return 0.0;
            angle %= Math.PI;
            if (angle > Math.PI / 2)
                angle -= Math.PI;
            else if (angle <= -Math.PI / 2)
                angle += Math.PI;
            return Math.Abs(angle) < tolerance ? 0.0 : angle;
        }
    }
}
