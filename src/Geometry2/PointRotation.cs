namespace Geometry2
{
    using System;
    using TFlex.Drawing;
    using Shapes;

    /// <summary>
    /// statische Klasse zur Bildung von 2D-Einheitsmatrizen
    /// </summary>
    [Obsolete("muss neu strukturiert werden")]
    public static class PointRotation
    {
        /// <summary>
        /// liefert einen rotierten Punkt um [0,0]
        /// </summary>
        /// <param name="point">der zu rotierende Punkt</param>
        /// <param name="angle">der Winkel in Grad</param>
        /// <returns>rotierter Punkt</returns>
        public static Point Rotate(Point point, double angle)
        {
            // Counter-clockwise rotation about the origin: (1,0) turned 90 degrees gives (0,1), up
            // to rounding.
            var rotated = new Point(0.0, 0.0);
            var rad = global::Geometry.AngleExtensions.ToRadians(angle);
            var cos = Math.Cos(rad);
            var sin = Math.Sin(rad);
            rotated.X = point.X * cos - point.Y * sin;
            rotated.Y = point.X * sin + point.Y * cos;
            return rotated;
        }

        /// <summary>
        /// liefert einen rotierten Punkt um einen Bezugspunkt
        /// </summary>
        /// <param name="point">der zu rotierende Punkt</param>
        /// <param name="center">Bezugspunkt</param>
        /// <param name="angle">der Winkel in Grad</param>
        /// <returns>rotierter Punkt</returns>
        public static Point RotateAround(Point point, Point center, double angle)
        {
            // Shifts the point so the centre is at the origin, rotates, then shifts back.
            var rotated = Rotate(new Point(0.0, 0.0) { X = point.X - center.X, Y = point.Y - center.Y }, angle);
            rotated.X += center.X;
            rotated.Y += center.Y;
            return rotated;
        }
    }
}
