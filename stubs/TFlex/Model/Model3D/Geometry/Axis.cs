// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class Axis : ModelAxis
    {
        public Axis(BasePoint3D origin, BaseDirection direction)
        {
            Origin = new Point3D(origin);
            Direction = new Direction(direction);
        }

        public Axis(BaseAxis axis) : base(axis.Origin, axis.Direction) { }

        /// <summary>The point of this line nearest to the other line; the origin when they are parallel.</summary>
        public Point3D LineNearPoints(BaseAxis other)
        {
            Direction r = Origin - other.Origin;
            double a = Direction.DotProduct(Direction);
            double b = Direction.DotProduct(other.Direction);
            double c = other.Direction.DotProduct(other.Direction);
            double d = Direction.DotProduct(r);
            double e = other.Direction.DotProduct(r);
            double denominator = a * c - b * b;
            double s = System.Math.Abs(denominator) < 1e-12 ? 0 : (b * e - c * d) / denominator;
            return Origin + Direction * s;
        }

        /// <summary>The point where the two lines meet; null when they are parallel or pass each other (skew).</summary>
        public Point3D LineIntersection(BaseAxis other)
        {
            if (Direction.CrossProduct(other.Direction).Magnitude < 1e-12)
            {
                return null;
            }
            Point3D near = LineNearPoints(other);
            Point3D onOther = new Axis(other).LineNearPoints(this);
            return near.Distance(onOther) < 1e-7 ? near : null;
        }

        public Axis(ModelPoint3D origin, BaseDirection direction) : this(new BasePoint3D(origin.X, origin.Y, origin.Z), direction) { }
    }
}
