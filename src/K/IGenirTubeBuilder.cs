using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace K
{
    /// <summary>
    /// The tube builder at an LCS, with a name, a base point and whether it is enabled.
    /// </summary>
    public interface IGenirTubeBuilder
    {
        J.JE A(D.RequestDataContext data, Document document, LCS lcs, string name, BasePoint3D basePoint, bool enabled);
    }
}
