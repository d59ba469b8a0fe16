using System;
using Geometry;

namespace C
{
    /// <summary>
    /// A whole ellipse in the plane: its centre and its two
    /// semi-axis vectors, from the centre to the ends of the axes. The point at parameter t is
    /// centre + first cos t + second sin t.
    /// </summary>
    public class Ellipse
    {
        public Ellipse(Vector2D firstAxis, Vector2D secondAxis, Point2D center)
        {
            FirstAxis = firstAxis;
            SecondAxis = secondAxis;
            Center = center;
        }

        public Vector2D FirstAxis { get; }

        public Vector2D SecondAxis { get; }

        public Point2D Center { get; }

        public Point2D PointAt(double parameter)
        {
            return Center + FirstAxis * Math.Cos(parameter) + SecondAxis * Math.Sin(parameter);
        }

        /// <summary>The parameter of the point (taken as lying on the ellipse), in [0, 2π).</summary>
        public double ParameterAt(Point2D point)
        {
            Vector2D d = point - Center;
            double det = FirstAxis.X * SecondAxis.Y - FirstAxis.Y * SecondAxis.X;
            double cos = (d.X * SecondAxis.Y - d.Y * SecondAxis.X) / det;
            double sin = (FirstAxis.X * d.Y - FirstAxis.Y * d.X) / det;
            double t = Math.Atan2(sin, cos);
            return t < 0.0 ? t + 2.0 * Math.PI : t;
        }

        /// <summary>The length of the second semi-axis over the first.</summary>
        public double GetRatio()
        {
            return SecondAxis.Length / FirstAxis.Length;
        }
    }
}
