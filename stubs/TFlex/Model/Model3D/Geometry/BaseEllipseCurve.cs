using System;
// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D.Geometry
{
    public class BaseEllipseCurve : Curve
    {
        public double MajorRadius { get; set; }
        public double MinorRadius { get; set; }
        public Point3D Center { get; set; }
        public Direction Normal { get; set; }
        public Direction SemiAxis { get; set; }
    }
}
