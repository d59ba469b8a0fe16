// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model2D
{
    /// <summary>A contour segment that runs along a construction line between two nodes.</summary>
    public class ConstructionContourSegment : ContourSegment
    {
        /// <summary>A new segment appended to the contour.</summary>
        public ConstructionContourSegment(Contour contour)
        {
            contour?.AddSegment(this);
        }

        public Node StartNode { get; set; }

        public Node EndNode { get; set; }

        /// <summary>The construction line the segment runs along.</summary>
        public Construction Construction { get; set; }
    }
}
