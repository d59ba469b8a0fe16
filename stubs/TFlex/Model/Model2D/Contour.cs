// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model2D
{
    /// <summary>One closed boundary of an area, made of contour segments in order.</summary>
    public class Contour
    {
        private readonly System.Collections.Generic.List<ContourSegment> segments = new System.Collections.Generic.List<ContourSegment>();

        public int SegmentCount => segments.Count;

        public ContourSegment GetSegment(int index) => segments[index];

        /// <summary>Appends a segment to the contour (a segment made on a contour is appended to it).</summary>
        internal void AddSegment(ContourSegment segment) => segments.Add(segment);
    }
}
