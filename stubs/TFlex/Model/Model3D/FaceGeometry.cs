// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>The geometry of a face.</summary>
    public class FaceGeometry
    {
        public ModelPlane Plane { get; set; }

        public BaseSurface Surface { get; set; }

        public ModelDirection PlaneDirection { get; set; }

        /// <summary>The direction of a planar face: its plane's direction.</summary>
        public Direction Direction { get => PlaneDirection; set => PlaneDirection = value as ModelDirection ?? (value == null ? null : new ModelDirection(value)); }
    }
}
