// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D.Geometry
{
    public class ModelPlaneSurface : BasePlaneSurface
    {
        public ModelPlaneSurface(BasePlane plane) : base(plane)
        {
        }
    }
}
