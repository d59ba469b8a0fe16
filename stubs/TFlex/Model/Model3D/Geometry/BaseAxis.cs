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
    }
}
