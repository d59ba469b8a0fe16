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

        private SideKind side = SideKind.None;

        /// <summary>The side of the posts' line (seen from above, along its run) the reference point lies on; None without one.</summary>
        public SideKind GetSide() => side;

        /// <summary>
        /// The manipulator's form: the same distance and tilt from the anchor to the line the posts stand on (through the first
        /// point, along the base direction), and the side of that line the reference point lies on (Left where it lies to the
        /// left of the run seen from above the document's coordinate system, Right to the right, None on the line or without
        /// a point). None for no base direction or first point.
        /// </summary>
        public static DirectionCalculator Calculate(BaseDirection direction, BasePoint3D origin, BaseDirection baseDirection, ModelPoint3D firstPoint, ModelPoint3D referencePoint, TFlex.Model.Document document)
        {
            if (direction == null || origin == null || baseDirection == null || firstPoint == null)
                return null;
            Direction along = new Direction(baseDirection.X, baseDirection.Y, baseDirection.Z);
            Direction dir = new Direction(direction);
            if (along.Length < 1E-12 || dir.Length < 1E-12)
                return null;
            along = along.NormalizedVector();
            dir = dir.NormalizedVector();
            double cos = dir * along;
            if (Math.Abs(Math.Abs(cos) - 1.0) < 1E-09)
                return null;
            Direction w = new Direction(origin.X - firstPoint.X, origin.Y - firstPoint.Y, origin.Z - firstPoint.Z);
            double t = (cos * (along * w) - dir * w) / (1.0 - cos * cos);
            double tilt = Math.Asin(Math.Max(-1.0, Math.Min(1.0, cos))) * 180.0 / Math.PI;
            var result = new DirectionCalculator(t, tilt);
            if (referencePoint != null)
            {
                BaseDirection up = BendLineBuilder.GetDocumentLcs(document)?.Geometry?.DirectionZ ?? new Direction(0, 0, 1);
                Direction toPoint = new Direction(referencePoint.X - firstPoint.X, referencePoint.Y - firstPoint.Y, referencePoint.Z - firstPoint.Z);
                double turn = along.CrossProduct(toPoint) * up;
                result.side = turn > 1E-09 ? SideKind.Left : turn < -1E-09 ? SideKind.Right : SideKind.None;
            }
            return result;
        }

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
