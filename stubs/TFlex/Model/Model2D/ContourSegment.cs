// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model2D
{
    /// <summary>One piece of an area's contour.</summary>
    public class ContourSegment
    {
    }
}
