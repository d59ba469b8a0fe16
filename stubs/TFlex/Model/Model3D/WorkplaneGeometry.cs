// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>The plane and normal of a work plane.</summary>
    public class WorkplaneGeometry
    {
        public ModelPlane Plane { get; set; }

        public ModelDirection Direction { get; set; }

        /// <summary>The surface of the workplane: its plane.</summary>
        public Geometry.BaseSurface Surface => Plane != null ? new Geometry.BasePlaneSurface(Plane) : null;
    }
}
