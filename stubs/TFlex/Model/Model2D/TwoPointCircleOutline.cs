// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model2D
{
    /// <summary>A circle of the given radius through two nodes, its centre halfway between them.</summary>
    public class TwoPointCircleOutline : Outline
    {
        public TwoPointCircleOutline(Document document, Node first, Node second, double radius) : base(document)
        {
            First = first;
            Second = second;
            Radius = radius;
        }

        public Node First { get; }

        public Node Second { get; }

        public double Radius { get; set; }

        /// <summary>Sixteen points around the circle, the first repeated at the end.</summary>
        public override IList<TFlex.Drawing.Point> GetPoints()
        {
            double cx = (First.Position.X + Second.Position.X) / 2, cy = (First.Position.Y + Second.Position.Y) / 2;
            var points = new List<TFlex.Drawing.Point>();
            for (int i = 0; i <= 16; i++)
            {
                double angle = Math.PI * 2 * i / 16;
                points.Add(new TFlex.Drawing.Point(cx + Radius * Math.Cos(angle), cy + Radius * Math.Sin(angle)));
            }
            return points;
        }
    }
}
