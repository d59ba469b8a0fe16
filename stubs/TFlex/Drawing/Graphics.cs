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

        /// <summary>The circles drawn, in order, each as its centre and radius.</summary>
        public List<Tuple<Point, double>> DrawnCircles { get; } = new List<Tuple<Point, double>>();

        public void Circle(Point center, double radius)
        {
            DrawnCircles.Add(Tuple.Create(center, radius));
        }

        /// <summary>The arcs drawn, in order, each as its start, middle and end point.</summary>
        public List<Point[]> DrawnArcs { get; } = new List<Point[]>();

        public void Arc3Points(Point start, Point middle, Point end)
        {
            DrawnArcs.Add(new[] { start, middle, end });
        }
    }
}
