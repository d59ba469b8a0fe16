// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D.Geometry
{
    public class ModelPlaneSurface : ModelSurface
    {
        public ModelPlaneSurface(Plane plane)
        {
            Plane = plane;
        }

        public Plane Plane { get; }
    }
}
