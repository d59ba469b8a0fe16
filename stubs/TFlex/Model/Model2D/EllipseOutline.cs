// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model2D
{
    /// <summary>An ellipse given by its centre, the end of its major axis and its minor radius.</summary>
    public class EllipseOutline : Outline
    {
        public EllipseOutline(Document document, Node center, Node axis, Parameter minorRadius) : base(document)
        {
            Center = center;
            Axis = axis;
            MinorRadius = minorRadius;
        }

        public Node Center { get; }

        public Node Axis { get; }

        public Parameter MinorRadius { get; set; }

        /// <summary>The minor radius as a number.</summary>
        public double Radius { get => MinorRadius?.Value ?? 0.0; set => MinorRadius = value; }

        public override IList<TFlex.Drawing.Point> GetPoints()
        {
            TFlex.Drawing.Point c = Center.Position;
            double ax = Axis.Position.X - c.X;
            double ay = Axis.Position.Y - c.Y;
            double major = Math.Sqrt(ax * ax + ay * ay);
            double ux = major == 0 ? 1 : ax / major;
            double uy = major == 0 ? 0 : ay / major;
            var points = new List<TFlex.Drawing.Point>();
            for (int i = 0; i <= 16; i++)
            {
                double t = Math.PI * 2 * i / 16;
                double a = major * Math.Cos(t);
                double b = MinorRadius.Value * Math.Sin(t);
                points.Add(new TFlex.Drawing.Point(c.X + a * ux - b * uy, c.Y + a * uy + b * ux));
            }
            return points;
        }
    }
}
