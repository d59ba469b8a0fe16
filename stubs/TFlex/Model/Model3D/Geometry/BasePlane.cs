using System;
// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A plane: origin, normal and X axis.</summary>
    public class BasePlane
    {
        public BasePlane(BasePoint3D origin, BaseDirection normal, BaseDirection xAxis)
        {
            Origin = origin;
            Normal = normal;
            XAxis = xAxis;
        }

        public BasePoint3D Origin { get; set; }

        public BaseDirection Normal { get; set; }

        public BaseDirection XAxis { get; set; }

        protected BasePlane() { }

        /// <summary>The foot of the perpendicular from the point onto the plane.</summary>
        public Point3D PointProjection(BasePoint3D point)
        {
            BaseDirection n = Normal.NormalizedVector();
            double d = (point - Origin) * n;
            return new Point3D(point.X - n.X * d, point.Y - n.Y * d, point.Z - n.Z * d);
        }

        public Point3D LineIntersection(BaseAxis axis)
        {
            Direction unit = Normal.NormalizedVector();
            double denominator = axis.Direction.DotProduct(unit);
            if (Math.Abs(denominator) < 1e-12)
            {
                return null;
            }
            double t = (Origin - axis.Origin).DotProduct(unit) / denominator;
            return axis.Origin + axis.Direction * t;
        }
    }
}
