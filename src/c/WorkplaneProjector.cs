using System;
using TFlex.Model.Model3D.Geometry;

namespace c
{
    /// <summary>
    /// A workplane's 2D coordinates of model points: 032's Geometry2.PlaneProjector (made on the workplane's plane; its
    /// Y axis normal x X). Project(point, scaled) drops the point onto the plane and gives its coordinates along the plane's
    /// axes, in model units, or divided by the projector's drawing scale when scaled is set (PlaneProjector's own
    /// ToPlanePoint).
    /// </summary>
    public class WorkplaneProjector : Geometry2.PlaneProjector
    {
        public WorkplaneProjector(BasePlane plane) : base(plane)
        {
        }

        public B.PlanePoint Project(ModelPoint3D point, bool scaled)
        {
            global::Geometry.Point2D projected = ToPlanePoint(new Point3D(point.X, point.Y, point.Z));
            double factor = scaled ? 1.0 : Scale();
            return new B.PlanePoint(projected.X * factor, projected.Y * factor);
        }
    }
}
