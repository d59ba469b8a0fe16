// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model2D
{
    /// <summary>A contour segment that runs along an outline of the page.</summary>
    public class OutlineContourSegment : ContourSegment
    {
        public Outline Outline { get; set; }
    }
}
