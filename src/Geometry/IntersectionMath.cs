/*
 * Closed-form intersections of infinite lines and of full circles, giving null or an empty list
 * when nothing meets.
 */
using Core;
using System.Collections.Generic;

namespace Geometry
{
    public static class IntersectionMath
    {
        public static Vector IntersectLines(Line d, Line e)
        {
            Vector f = null;
            // g is the parameter along e where it crosses d, and the divisor is the cross product
            // of the directions. Parallel lines give an infinite or NaN g, so null is returned.
            // Example: d at (0,0) along (1,0) and e at (2,-1) along (0,1) give g = 1 and the point
            // (2,0).
            double g = (d.Origin.Y - e.Origin.Y) * d.Direction.X + (e.Origin.X * d.Direction.Y - d.Origin.X * d.Direction.Y);
            g /= e.Direction.Y * d.Direction.X - e.Direction.X * d.Direction.Y;
            if (!double.IsNaN(g) && !double.IsInfinity(g) && !double.IsNegativeInfinity(g) && !double.IsPositiveInfinity(g))
            {
                f = e.Origin + e.Direction * g;
            }
            return f;
        }

        public static System.Collections.Generic.IReadOnlyList<Vector> IntersectCircles(Circle d, Circle e)
        {
            List<Vector> f = new List<Vector>();
            double g = d.Radius + e.Radius;
            double h = d.Center.DistanceTo(e.Center);
            Vector i = (e.Center - d.Center).Normalized();
            // Tangency tests use exact equality, so near-tangent circles yield either no point or
            // two nearly equal points.
            if (!(h > g) && h == g)
            {
                f.Add(d.Center + i * (g - e.Radius));
            }
            else if (!(h > g) && !(h + e.Radius < d.Radius))
            {
                if (h + e.Radius == d.Radius)
                {
                    f.Add(d.Center + i * d.Radius);
                }
                else if (!(h + d.Radius < e.Radius))
                {
                    if (h + d.Radius == e.Radius)
                    {
                        f.Add(e.Center - i * e.Radius);
                    }
                    else
                    {
                        double q = d.Radius;
                        double j = e.Radius;
                        // k is the distance from d's center to the common chord, and l is half the
                        // chord's length. Example: radii 5 and 5 with centers 8 apart give k = 4,
                        // l = 3 and the points (4,-3) and (4,3).
                        double k = (q * q - j * j + h * h) / (2d * h);
                        double l = System.Math.Sqrt(System.Math.Pow(q, 2d) - System.Math.Pow(k, 2d));
                        Vector m = i.PerpendicularClockwise();
                        Vector n = i.PerpendicularCounterClockwise();
                        Vector o = d.Center + i * k + m * l;
                        Vector p = d.Center + i * k + n * l;
                        f.Add(o);
                        f.Add(p);
                    }
                }
            }
            return f.AsReadOnly();
        }
    }
}
