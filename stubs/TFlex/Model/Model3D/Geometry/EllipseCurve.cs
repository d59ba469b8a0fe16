// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model3D.Geometry
{
    public class EllipseCurve : BaseEllipseCurve
    {
        public EllipseCurve(double majorRadius, double minorRadius, BasePoint3D center, BaseDirection normal, BaseDirection semiAxis)
        {
            MajorRadius = majorRadius;
            MinorRadius = minorRadius;
            Center = new Point3D(center);
            Normal = new Direction(normal);
            SemiAxis = new Direction(semiAxis);
        }
    }
}
