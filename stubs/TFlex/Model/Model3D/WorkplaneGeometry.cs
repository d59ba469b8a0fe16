// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>The plane and normal of a work plane.</summary>
    public class WorkplaneGeometry
    {
        public ModelPlane Plane { get; set; }

        public ModelDirection Direction { get; set; }

        /// <summary>The work plane's surface: its plane as a planar surface (null without a plane).</summary>
        public BaseSurface Surface => Plane == null ? null : new BasePlaneSurface(Plane);
    }
}
