// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>An edge of a body.</summary>
    public class ModelEdge : ModelTopol
    {
        public EdgeGeometry Geometry { get; } = new EdgeGeometry();
    }
}
