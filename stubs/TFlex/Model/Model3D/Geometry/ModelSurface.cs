// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A surface of the model, as a node on a surface or a feature refers to it.</summary>
    public class ModelSurface : BaseSurface
    {
    }
}
