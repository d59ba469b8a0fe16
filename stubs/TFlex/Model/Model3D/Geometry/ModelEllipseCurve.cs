// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>An ellipse curve.</summary>
    public class ModelEllipseCurve : ModelCurve
    {
    }
}
