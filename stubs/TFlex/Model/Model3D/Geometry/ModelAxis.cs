// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>An axis of the model.</summary>
    public class ModelAxis : BaseAxis
    {
    }
}
