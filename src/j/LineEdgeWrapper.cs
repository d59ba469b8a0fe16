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

        /// <summary>A line between two model points (the railing's node points).</summary>
        public LineEdgeWrapper(ModelPoint3D start, ModelPoint3D end) : base(App.Config.VectorMath.AsBasePoint(start), App.Config.VectorMath.AsBasePoint(end))
        {
        }

        public LineEdgeWrapper(App.Fragments.LineEdge edge) : base(edge)
        {
        }

        /// <summary>A line over another segment's end points (an arc measured as its chord).</summary>
        public LineEdgeWrapper(I.CurveSegment segment) : base(segment)
        {
        }

        /// <summary>
        /// The distance from the point to the segment: to its nearest point between the end points (the nearest-edge
        /// search measures each edge of a path so).
        /// </summary>
        public static double GetDistance(App.Fragments.LineEdge line, BasePoint3D point)
        {
            Direction along = line.EndPoint - line.StartPoint;
            double length2 = along.DotProduct(along);
            double t = length2 > 0 ? System.Math.Max(0.0, System.Math.Min(1.0, (point - line.StartPoint).DotProduct(along) / length2)) : 0.0;
            return (line.StartPoint + along * t).Distance(point);
        }
    
        /// <summary>The zero line (056's LineEdge.ZeroLine), what a line intersection gives when it finds none.</summary>
        public static App.Fragments.LineEdge F() => ZeroLine;
}
}
