// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model2D
{
    public class PolylineGeometry : ObjectGeometry
    {
        private readonly List<TFlex.Drawing.Point> points = new List<TFlex.Drawing.Point>();

        public int Count => points.Count;

        public double GetX(int index) => points[index].X;

        public double GetY(int index) => points[index].Y;

        public PolylineGeometry(IEnumerable<TFlex.Drawing.Point> points)
        {
            this.points.AddRange(points);
        }
    }
}
