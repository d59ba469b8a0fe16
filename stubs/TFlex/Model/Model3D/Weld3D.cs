// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D
{
    /// <summary>A weld seam of a 3D model.</summary>
    public class Weld3D : Object3D
    {
    }
}
