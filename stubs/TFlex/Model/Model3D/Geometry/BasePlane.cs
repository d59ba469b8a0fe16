// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A plane: origin, normal and X axis in the plane.</summary>
    public abstract class BasePlane
    {
        public BasePoint3D Origin { get; set; }
        public BaseDirection Normal { get; set; }
        public BaseDirection XAxis { get; set; }

        protected BasePlane() { }

        /// <summary>The foot of the perpendicular from the point onto the plane.</summary>
        public Point3D PointProjection(BasePoint3D point)
        {
            Direction n = Normal.NormalizedVector();
            double d = (point - Origin) * n;
            return new Point3D(point.X - n.X * d, point.Y - n.Y * d, point.Z - n.Z * d);
        }
    }
}
