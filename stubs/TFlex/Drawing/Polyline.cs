// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Drawing
{
    public class Polyline
    {
        private readonly List<List<Point>> contours = new List<List<Point>> { new List<Point>() };

        public void Add(double x, double y)
        {
            contours[contours.Count - 1].Add(new Point(x, y));
        }

        public int get_PointCount(int contour)
        {
            return contours[contour].Count;
        }

        public double get_X(int index)
        {
            return contours[0][index].X;
        }

        public double get_Y(int index)
        {
            return contours[0][index].Y;
        }

        /// <summary>Number of contours of the polyline.</summary>
        public int ContourCount => contours.Count;
    }
}
