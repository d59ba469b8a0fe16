// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>The curve of an edge.</summary>
    public class ModelCurve : BaseCurve
    {
    }
}
