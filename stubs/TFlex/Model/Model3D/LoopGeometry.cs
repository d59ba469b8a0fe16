// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D
{
    /// <summary>The geometry of a loop of edges.</summary>
    public class LoopGeometry
    {
    }
}
