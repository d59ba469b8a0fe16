using System;
using TFlex.Drawing;

namespace D
{
    /// <summary>
    /// The label (ruler) of a rod: its width and height along and across the rod.
    /// </summary>
    public class RulerLabel
    {
        public RulerLabel(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; }

        public double Height { get; }

        /// <summary>
        /// The box of the label turned by the angle (degrees), scaled, from the origin.
        /// </summary>
        public Rectangle GetRotatedBounds(double angle, double scale)
        {
            double radians = angle * Math.PI / 180.0;
            double width = Math.Abs(Width * Math.Cos(radians)) + Math.Abs(Height * Math.Sin(radians));
            double height = Math.Abs(Width * Math.Sin(radians)) + Math.Abs(Height * Math.Cos(radians));
            return new Rectangle(0, 0, width * scale, height * scale);
        }
    }
}
