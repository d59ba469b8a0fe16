// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>A vertex of a body.</summary>
    public class ModelVertex : BaseVertex
    {
    }
}
