// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model2D
{
    public class CircleOutline : Outline
    {
        public CircleOutline(Document document, Node center, Parameter radius) : base(document)
        {
            Center = center;
            Radius = radius;
        }

        public Node Center { get; }

        public Parameter Radius { get; set; }

        /// <summary>Sixteen points around the circle, the first repeated at the end.</summary>
        public override IList<TFlex.Drawing.Point> GetPoints()
        {
            var points = new List<TFlex.Drawing.Point>();
            for (int i = 0; i <= 16; i++)
            {
                double angle = Math.PI * 2 * i / 16;
                points.Add(new TFlex.Drawing.Point(Center.Position.X + Radius.Value * Math.Cos(angle), Center.Position.Y + Radius.Value * Math.Sin(angle)));
            }
            return points;
        }
    }
}
