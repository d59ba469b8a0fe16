// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>An axis of the model (of a coordinate system, an edge ...): an origin and a direction.</summary>
    public class ModelAxis : BaseAxis
    {
        public ModelAxis()
        {
        }

        public ModelAxis(BasePoint3D origin, BaseDirection direction) : base(origin, direction)
        {
        }
    }
}
