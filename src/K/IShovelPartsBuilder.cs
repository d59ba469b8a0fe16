using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace K
{
    /// <summary>
    /// The builder of parts along a path.
    /// </summary>
    public interface IShovelPartsBuilder
    {
        G.CreatedParts A(Document document, Path3D path, D.RequestDataContext data, BaseDirection direction, Parameter parameter, G.PathResultMode resultMode, bool allowReuse);
    }
}
