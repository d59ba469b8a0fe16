// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Drawing
{
    public class Graphics
    {
        /// <summary>The polylines drawn, in order.</summary>
        public List<TFlex.Drawing.Polyline> DrawnPolylines { get; } = new List<TFlex.Drawing.Polyline>();

        public void Polyline(TFlex.Drawing.Polyline polyline)
        {
            DrawnPolylines.Add(polyline);
        }

        /// <summary>The lines drawn, in order, each as its start and end.</summary>
        public List<Point[]> DrawnLines { get; } = new List<Point[]>();

        public void Line(Point start, Point end)
        {
            DrawnLines.Add(new[] { start, end });
        }
    }
}
