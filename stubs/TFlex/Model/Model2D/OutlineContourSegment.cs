// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model2D
{
    /// <summary>A contour segment that runs along an outline of the page.</summary>
    public class OutlineContourSegment : ContourSegment
    {
        /// <summary>A new segment appended to the contour.</summary>
        public OutlineContourSegment(Contour contour)
        {
            contour?.AddSegment(this);
        }

        public Outline Outline { get; set; }

        /// <summary>Whether the segment runs against the outline's own direction.</summary>
        public bool Direction { get; set; }

        /// <summary>Which intersections of the outline the segment starts and ends at.</summary>
        public int StartIntersectionNumber { get; set; }

        public int EndIntersectionNumber { get; set; }
    }
}
