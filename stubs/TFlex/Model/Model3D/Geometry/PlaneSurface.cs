// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>The surface of a plane.</summary>
    public class PlaneSurface : BasePlaneSurface
    {
        public PlaneSurface(BasePlane plane) : base(plane)
        {
        }
    }
}
