using System;
using TFlex.Model.Model3D.Geometry;

namespace B
{
    /// <summary>
    /// Circles of the arc bend's input (049's arc bend fits its arc through two
    /// points with a radius, or through three points, in a plane). The circle's parameter 0 is at the first point.
    /// </summary>
    public static class ArcFactory
    {
        /// <summary>
        /// The circle of the radius through both points in the plane, its centre to the left of the chord (about the
        /// plane's normal); null when the points are more than a diameter apart or coincide.
        /// </summary>
        public static CircleCurve CreateFromRadius(BasePoint3D start, BasePoint3D end, double radius, BasePlane plane)
        {
            Direction chord = end - start;
            double length = chord.Length;
            if (length < 1e-12 || radius <= 0 || length > 2 * radius + 1e-12)
                return null;
            Direction normal = plane.Normal.NormalizedVector();
            Direction left = normal.CrossProduct(chord).NormalizedVector();
            double height = Math.Sqrt(Math.Max(0.0, radius * radius - length * length / 4));
            Point3D center = new Point3D(start) + chord * 0.5 + left * height;
            return new CircleCurve(radius, center, normal, (start - center).NormalizedVector());
        }

        /// <summary>The circle through the three points (normal of the plane they span, oriented like the given plane's); null when they lie on a line.</summary>
        public static CircleCurve CreateThroughPoints(BasePoint3D first, BasePoint3D second, BasePoint3D third, BasePlane plane)
        {
            Direction a = second - first, b = third - first;
            Direction normal = a.CrossProduct(b);
            double n2 = normal.DotProduct(normal);
            if (n2 < 1e-18)
                return null;
            // circumcentre: first + ((|a|^2 b - |b|^2 a) x n) / (2 |n|^2)
            Direction toCenter = (b * a.DotProduct(a) - a * b.DotProduct(b)).CrossProduct(normal) / (2 * n2);
            Point3D center = new Point3D(first) + toCenter;
            if (normal.DotProduct(plane.Normal) < 0)
                normal = -normal;
            return new CircleCurve(toCenter.Length, center, normal.NormalizedVector(), (first - center).NormalizedVector());
        }
    }
}
