// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class CircleCurve : BaseCircleCurve
    {
        public double Radius { get; set; }
        public Point3D Center { get; set; }
        public Direction Normal { get; set; }
        public Direction SemiAxis { get; set; }

        public CircleCurve(double radius, BasePoint3D center, BaseDirection normal, BaseDirection semiAxis) : base(radius, center, normal, semiAxis)
        {
            Radius = radius;
            Center = new Point3D(center);
            Normal = new Direction(normal);
            SemiAxis = new Direction(semiAxis);
        }
    }
}
