// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A planar surface.</summary>
    public class BasePlaneSurface : BaseSurface
    {
        public BasePlaneSurface(BasePlane plane)
        {
            Plane = plane;
        }

        public BasePlane Plane { get; }
    }
}
