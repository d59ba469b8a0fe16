// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    public class BaseEdge : ModelTopol
    {
        public BaseCurve Curve { get; set; }
    }
}
