// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>The common base of the host's geometric things: planes and topology elements (faces, edges, vertices).</summary>
    public class Geometry
    {
    }
}
