// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>An infinite line: an origin and a direction.</summary>
    public class BaseAxis
    {
        public Point3D Origin { get; set; }
        public Direction Direction { get; set; }

        /// <summary>The foot of the perpendicular from the point onto the line.</summary>
        public Point3D PointProjection(BasePoint3D point)
        {
            Direction d = Direction.NormalizedVector();
            double t = (point - Origin) * d;
            return new Point3D(Origin.X + d.X * t, Origin.Y + d.Y * t, Origin.Z + d.Z * t);
        }
        public BaseAxis() { }

        public BaseAxis(BasePoint3D origin, BaseDirection direction) { Origin = new Point3D(origin); Direction = new Direction(direction); }

        /// <summary>The point of this line nearest to the other line (the foot of their common perpendicular); null when they run parallel.</summary>
        public Point3D LineNearPoints(BaseAxis other)
        {
            Direction d = Direction.NormalizedVector();
            Direction e = other.Direction.NormalizedVector();
            double wx = Origin.X - other.Origin.X, wy = Origin.Y - other.Origin.Y, wz = Origin.Z - other.Origin.Z;
            double b = d.X * e.X + d.Y * e.Y + d.Z * e.Z;
            double denominator = 1.0 - b * b;
            if (System.Math.Abs(denominator) < 1e-12)
                return null;
            double t = (b * (e.X * wx + e.Y * wy + e.Z * wz) - (d.X * wx + d.Y * wy + d.Z * wz)) / denominator;
            return new Point3D(Origin.X + d.X * t, Origin.Y + d.Y * t, Origin.Z + d.Z * t);
        }

        /// <summary>The point where the two lines cross; null when they are parallel or pass each other.</summary>
        public Point3D LineIntersection(BaseAxis other)
        {
            Point3D here = LineNearPoints(other);
            Point3D there = here == null ? null : other.LineNearPoints(this);
            if (here == null || there == null)
                return null;
            double dx = here.X - there.X, dy = here.Y - there.Y, dz = here.Z - there.Z;
            return dx * dx + dy * dy + dz * dz < 1e-12 ? here : null;
        }
    }
}
