// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model3D.Geometry
{
    public class Plane : BasePlane
    {
        public Plane(BasePoint3D origin, BaseDirection normal, BaseDirection xAxis)
        {
            Origin = new Point3D(origin);
            Normal = new Direction(normal);
            XAxis = new Direction(xAxis);
        }

        public Plane(BasePlane plane)
            : this(plane.Origin, plane.Normal, plane.XAxis)
        {
        }
    }
}
