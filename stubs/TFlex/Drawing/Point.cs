// Stand-in of the CAD host's API (see README).
namespace TFlex.Drawing
{
    /// <summary>A point on a page or workplane, in the document's units.</summary>
    public class Point
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }
    }
}
