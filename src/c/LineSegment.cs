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

        /// <summary>The piece of the line through the segment's two points between the range's parameters (0 at the first point, 1 at the second).</summary>
        public LineSegment(Geometry2.Segment2 line, AngleRange range)
            : this(new Point2D(line.Start().X + (line.End().X - line.Start().X) * range.Start, line.Start().Y + (line.End().Y - line.Start().Y) * range.Start),
                   new Point2D(line.Start().X + (line.End().X - line.Start().X) * range.End, line.Start().Y + (line.End().Y - line.Start().Y) * range.End))
        {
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
