// Stand-in of the CAD host's API (see README).
namespace TFlex.Drawing
{
    /// <summary>A 2D rectangle by its sides.</summary>
    public struct Rectangle
    {
        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }

        public Rectangle(double left, double top, double right, double bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
    }
}
