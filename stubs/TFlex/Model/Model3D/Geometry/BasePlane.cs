// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model3D.Geometry
{
    public class BasePlane
    {
        public Point3D Origin { get; set; }
        public Direction Normal { get; set; }
        public Direction XAxis { get; set; }

        public Point3D PointProjection(BasePoint3D point)
        {
            Direction unit = Normal.NormalizedVector();
            double distance = (point - Origin).DotProduct(unit);
            return point - unit * distance;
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
