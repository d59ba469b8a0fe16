using TFlex.Model.Model3D.Geometry;

namespace j
{
    /// <summary>
    /// 006's straight segment of a path: 056's App.Fragments.LineEdge (made from a model edge, from two
    /// points, or as a copy) under the name 006's files use.
    /// </summary>
    public class LineEdgeWrapper : App.Fragments.LineEdge
    {
        public LineEdgeWrapper(BaseEdge edge, int index) : base(edge, index)
        {
        }

        public LineEdgeWrapper(BasePoint3D start, BasePoint3D end) : base(start, end)
        {
        }

        public LineEdgeWrapper(App.Fragments.LineEdge edge) : base(edge)
        {
        }
    }
}
