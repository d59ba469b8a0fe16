using App.Controls;
using TFlex.Model.Model3D.Geometry;

namespace I
{
    /// <summary>
    /// 006's name for a segment of a path (a line or an arc): the same thing as 056's GeometryEntity,
    /// whose line and arc (App.Fragments.LineEdge, ArcEdge) derive from this class, so that 006's
    /// segments and 056's are one. 006 calls the segment's members by short names; each
    /// reads the readable member: A()/a() the start/end point (A(p)/a(p) set them), A(other) the point
    /// two segments meet at (a shared end point first, as PathJoiner joins adjacent segments by it).
    /// </summary>
    public abstract class CurveSegment : GeometryEntity
    {
        /// <summary>How two segments' ends match (056's EndpointMatch under the bend builder's names): the same ends in
        /// the same order, the ends swapped (running opposite), or no match.</summary>
        public enum Relation
        {
            Same = App.Controls.GeometryEntity.EndpointMatch.Direct,
            Opposite = App.Controls.GeometryEntity.EndpointMatch.Crossed,
            None = App.Controls.GeometryEntity.EndpointMatch.None,
        }

        public Relation Compare(GeometryEntity other) => (Relation)CompareEndpoints(other);

        public BasePoint3D A() => StartPoint;

        public BasePoint3D a() => EndPoint;

        public void A(BasePoint3D point) => StartPoint = point;

        public void a(BasePoint3D point) => EndPoint = point;

        public void A(ModelPoint3D point) => StartPoint = App.Config.VectorMath.AsBasePoint(point);

        public void a(ModelPoint3D point) => EndPoint = App.Config.VectorMath.AsBasePoint(point);

        public BasePoint3D A(CurveSegment other) => IntersectWith(other);

        /// <summary>The line where the two segments' lines cross (056's LineIntersect with the line given for no data).</summary>
        public static j.LineEdgeWrapper IntersectLines(GeometryEntity first, GeometryEntity second, App.Fragments.LineEdge noData)
        {
            App.Fragments.LineEdge line = LineIntersect(first, second, noData);
            return line == null ? null : new j.LineEdgeWrapper(line);
        }
    }
}
