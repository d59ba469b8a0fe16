using b;
using Geometry;

namespace c
{
    /// <summary>A straight piece between two points; its parameter runs over its length.</summary>
    public class LineSegment : ProfileSegment
    {
        private readonly Point2D start;

        private readonly Point2D end;

        public LineSegment(Point2D start, Point2D end) : base(new AngleRange(0.0, start.DistanceTo(end)))
        {
            this.start = start;
            this.end = end;
        }

        public override Point2D GetStart()
        {
            return start;
        }

        public override Point2D GetEnd()
        {
            return end;
        }
    }
}
