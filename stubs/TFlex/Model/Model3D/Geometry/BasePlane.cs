using System;
// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A plane: origin, normal and X axis.</summary>
    public class BasePlane : Geometry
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

        /// <summary>The line where the two planes meet; null when they are parallel.</summary>
        public Axis PlaneIntersection(BasePlane other)
        {
            BaseDirection n1 = Normal.NormalizedVector();
            BaseDirection n2 = other.Normal.NormalizedVector();
            Direction direction = n1.CrossProduct(n2);
            if (direction.Magnitude < 1e-12)
            {
                return null;
            }
            double h1 = n1.DotProduct(Origin - new Point3D(0, 0, 0));
            double h2 = n2.DotProduct(other.Origin - new Point3D(0, 0, 0));
            double n12 = n1.DotProduct(n2);
            double det = 1 - n12 * n12;
            Direction offset = n1 * ((h1 - h2 * n12) / det) + n2 * ((h2 - h1 * n12) / det);
            return new Axis(new Point3D(offset.X, offset.Y, offset.Z), direction.NormalizedVector());
        }

        public Point3D PointProjection(ModelPoint3D point) => PointProjection(new BasePoint3D(point.X, point.Y, point.Z));
    }
}
