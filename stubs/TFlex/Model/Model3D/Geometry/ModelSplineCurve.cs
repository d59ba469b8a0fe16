// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A spline curve.</summary>
    public class ModelSplineCurve : ModelCurve
    {
    }
}
