// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A box in model space, from its lowest corner to its highest.</summary>
    public class Box3D : BaseBox
    {
    }
}
