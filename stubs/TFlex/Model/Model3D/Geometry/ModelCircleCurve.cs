// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A circle (arc) curve.</summary>
    public class ModelCircleCurve : ModelCurve
    {
    }
}
