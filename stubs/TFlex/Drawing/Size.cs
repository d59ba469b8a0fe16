// Stand-in of the CAD host's API (see README).
namespace TFlex.Drawing
{
    /// <summary>A 2D size: width cx and height cy.</summary>
    public struct Size
    {
        public double cx;
        public double cy;

        public Size(double cx, double cy) { this.cx = cx; this.cy = cy; }
    }
}
