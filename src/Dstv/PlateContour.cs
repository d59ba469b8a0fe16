using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace Dstv
{
    /// <summary>The outer contour of a plate in its own plane (x along its length, y across), and how reading it went.</summary>
    public class PlateContour
    {
        public ExportStatus Status { get; set; }

        public List<Point2D> Points { get; } = new List<Point2D>();

        /// <summary>A point of the contour in the plate's plane.</summary>
        public struct Point2D
        {
            public Point2D(double x, double y)
            {
                X = x;
                Y = y;
            }

            public double X { get; }

            public double Y { get; }
        }
    }
}
