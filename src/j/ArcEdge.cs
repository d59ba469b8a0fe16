using TFlex.Model.Model3D.Geometry;

namespace j
{
    /// <summary>
    /// 006's arc segment of a path: 056's App.Fragments.ArcEdge (made from a model edge or as a copy) under the name
    /// 006's files use, as LineEdgeWrapper is its straight segment.
    /// </summary>
    public class ArcEdge : App.Fragments.ArcEdge
    {
        public ArcEdge(BaseEdge edge, int index) : base(edge, index)
        {
        }

        public ArcEdge(App.Fragments.ArcEdge edge) : base(edge)
        {
        }
    }
}
