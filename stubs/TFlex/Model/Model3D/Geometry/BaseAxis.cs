// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class BaseAxis
    {
        public Point3D Origin { get; set; }
        public Direction Direction { get; set; }

        public Point3D PointProjection(BasePoint3D point)
        {
            Direction unit = Direction.NormalizedVector();
            double t = (point - Origin).DotProduct(unit);
            return Origin + unit * t;
        }
    }
}
