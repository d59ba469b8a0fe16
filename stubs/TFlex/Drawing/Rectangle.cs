// Stand-in of the CAD host's API (see README).

namespace TFlex.Drawing
{
    /// <summary>A rectangle in drawing coordinates.</summary>
    public struct Rectangle
    {
        public Rectangle(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public double Left { get; set; }

        public double Top { get; set; }

        public double Right { get; set; }

        public double Bottom { get; set; }
    }
}
