using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace a
{
    /// <summary>
    /// The model edge a picked object stands for, or null (MetalRodBuilder orients the
    /// staircase's coordinate system along the edge when one was picked).
    /// </summary>
    public static class EdgeHelper
    {
        public static ModelEdge GetEdge(ModelObject picked) => (picked as TopolReference)?.Topol as ModelEdge;
    }
}
