using System;
// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A plane given by origin, normal and X axis.</summary>
    public class Plane : BasePlane
    {
        public Plane(BasePoint3D origin, BaseDirection normal, BaseDirection xAxis)
        {
            Origin = new Point3D(origin);
            Normal = new Direction(normal);
            XAxis = new Direction(xAxis);
        }

        public Plane(BasePlane plane) : this(plane.Origin, plane.Normal, plane.XAxis) { }

        public Plane(ModelPoint3D origin, BaseDirection normal, BaseDirection xAxis) : this(origin as BasePoint3D ?? new BasePoint3D(origin.X, origin.Y, origin.Z), normal, xAxis) { }
    }
}
