using System;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Fragments
{
    /// <summary>
    /// Where a railing's path lies from an anchor (the edit command aligns the profile to a picked anchor so): along the
    /// anchor's direction from its origin to the path's line (the first edge of the path's first contour, unbounded), the
    /// distance (signed: negative where the path lies behind), and the tilt of the anchor's direction off the path's
    /// perpendicular, in degrees (0 where the direction crosses the path square; positive where it leans along the path's run).
    /// None for no path, direction or origin, or a direction along the path.
    /// </summary>
    public class DirectionCalculator
    {
        private readonly double distance;
        private readonly double angle;

        private DirectionCalculator(double distance, double angle)
        {
            this.distance = distance;
            this.angle = angle;
        }

        public double GetDistance() => distance;

        public double GetAngle() => angle;

        public static DirectionCalculator Calculate(BaseDirection direction, BasePoint3D origin, Path3D path)
        {
            if (direction == null || origin == null || path?.Geometry?.Contour == null || path.Geometry.Contour.Length == 0)
                return null;
            var edges = path.Geometry.Contour[0].Edges;
            if (edges == null || edges.Length == 0 || edges[0].Vertices == null || edges[0].Vertices.Length < 2)
                return null;
            BasePoint3D start = edges[0].Vertices[0].Point;
            BasePoint3D end = edges[0].Vertices[edges[0].Vertices.Length - 1].Point;
            Direction along = end - start;
            Direction dir = new Direction(direction);
            if (along.Length < 1E-12 || dir.Length < 1E-12)
                return null;
            along = along.NormalizedVector();
            dir = dir.NormalizedVector();
            double cos = dir * along;
            if (Math.Abs(Math.Abs(cos) - 1.0) < 1E-09)
                return null;
            // The point of the path's line that the anchor's line meets (nearest to it): origin + t * dir.
            Direction w = origin - start;
            double b = cos;
            double d = dir * w;
            double e = along * w;
            double t = (b * e - d) / (1.0 - b * b);
            double tilt = Math.Asin(Math.Max(-1.0, Math.Min(1.0, cos))) * 180.0 / Math.PI;
            return new DirectionCalculator(t, tilt);
        }
    }
}
