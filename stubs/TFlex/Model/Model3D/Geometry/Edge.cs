// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>An edge made on its own, not part of a model body.</summary>
    public class Edge : BaseEdge
    {
    }
}
