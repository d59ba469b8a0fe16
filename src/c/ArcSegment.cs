using b;
using Geometry;

namespace c
{
    /// <summary>A circular arc: its circle taken over an angle range.</summary>
    public class ArcSegment : ProfileSegment
    {
        private readonly Arc arc;

        public ArcSegment(Arc arc, AngleRange range) : base(range)
        {
            this.arc = arc;
        }

        public Arc GetArc()
        {
            return arc;
        }

        /// <summary>
        /// Both ends are taken at the angles of GetDirection(), so they follow the segment's
        /// direction rather than being stored.
        /// </summary>
        public override Point2D GetStart()
        {
            return arc.PointAt(GetDirection().Start);
        }

        public override Point2D GetEnd()
        {
            return arc.PointAt(GetDirection().End);
        }
    }
}
