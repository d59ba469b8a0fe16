// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model2D
{
    /// <summary>A circular arc from the first node through the second to the third.</summary>
    public class ThreePointArcOutline : Outline
    {
        public ThreePointArcOutline(Document document, Node first, Node second, Node third) : base(document)
        {
            First = first;
            Second = second;
            Third = third;
        }

        public Node First { get; }

        public Node Second { get; }

        public Node Third { get; }

        /// <summary>Points along the arc; three collinear nodes give the straight segment.</summary>
        public override IList<TFlex.Drawing.Point> GetPoints()
        {
            TFlex.Drawing.Point a = First.Position, b = Second.Position, c = Third.Position;
            double d = 2 * (a.X * (b.Y - c.Y) + b.X * (c.Y - a.Y) + c.X * (a.Y - b.Y));
            if (Math.Abs(d) < 1e-12)
            {
                return new[] { a, c };
            }
            double ux = ((a.X * a.X + a.Y * a.Y) * (b.Y - c.Y) + (b.X * b.X + b.Y * b.Y) * (c.Y - a.Y) + (c.X * c.X + c.Y * c.Y) * (a.Y - b.Y)) / d;
            double uy = ((a.X * a.X + a.Y * a.Y) * (c.X - b.X) + (b.X * b.X + b.Y * b.Y) * (a.X - c.X) + (c.X * c.X + c.Y * c.Y) * (b.X - a.X)) / d;
            double r = Math.Sqrt((a.X - ux) * (a.X - ux) + (a.Y - uy) * (a.Y - uy));
            double start = Math.Atan2(a.Y - uy, a.X - ux);
            double middle = Math.Atan2(b.Y - uy, b.X - ux);
            double end = Math.Atan2(c.Y - uy, c.X - ux);
            double sweep = Normalize(end - start);
            if (Normalize(middle - start) > sweep)
            {
                sweep -= 2 * Math.PI;
            }
            var points = new List<TFlex.Drawing.Point>();
            for (int i = 0; i <= 8; i++)
            {
                double angle = start + sweep * i / 8;
                points.Add(new TFlex.Drawing.Point(ux + r * Math.Cos(angle), uy + r * Math.Sin(angle)));
            }
            points[0] = a;
            points[8] = c;
            return points;
        }

        private static double Normalize(double angle)
        {
            while (angle < 0)
            {
                angle += 2 * Math.PI;
            }
            return angle;
        }
    }
}
