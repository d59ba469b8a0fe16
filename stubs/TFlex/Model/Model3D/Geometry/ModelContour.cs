// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A contour of the model: a wire or a sheet.</summary>
    public class ModelContour
    {
    }
}
