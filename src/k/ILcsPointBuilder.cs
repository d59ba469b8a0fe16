using TFlex.Model;
using TFlex.Model.Model3D;

namespace k
{
    /// <summary>
    /// The builder of an LCS point at an LCS, a node or a vertex.
    /// </summary>
    public interface ILcsPointBuilder
    {
        CreatedLcs A(Document document, kD owner, LCS lcs);

        CreatedLcs A(Document document, kD owner, Node3D node);

        CreatedLcs A(Document document, kD owner, TopolReference vertex);
    }
}
