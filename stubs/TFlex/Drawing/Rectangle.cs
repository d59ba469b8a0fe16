using System;
// Stand-in of the CAD host's API (see README).

namespace TFlex.Drawing
{
    /// <summary>A rectangle in drawing coordinates.</summary>
    public struct Rectangle
    {
        public Rectangle(double left, double bottom, double right, double top)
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

        public double Width => Right - Left;
        public double Height => Top - Bottom;

        public Rectangle(Point corner1, Point corner2)
            : this(Math.Min(corner1.X, corner2.X), Math.Min(corner1.Y, corner2.Y), Math.Max(corner1.X, corner2.X), Math.Max(corner1.Y, corner2.Y))
        {
        }
    
        public Point Center => new Point((Left + Right) / 2.0, (Bottom + Top) / 2.0);
}
}
