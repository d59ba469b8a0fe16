using System;
using System.Collections.Generic;
using System.Linq;
using Geometry;

namespace App.Settings
{
    /// <summary>
    /// Builds the grating's outline from the ring of straight pieces joining the picked points:
    /// Add(piece) adds the next piece; Build() gives the closed polygon, or null when the pieces do not close into
    /// a ring or enclose no area (three points on one line, points picked twice).
    /// </summary>
    internal class ContourBuilder
    {
        private const double Tolerance = 1e-9;
        private readonly List<c.LineSegment> pieces = new List<c.LineSegment>();

        public void Add(c.LineSegment piece) => pieces.Add(piece);

        public ContourResult Build()
        {
            if (pieces.Count < 3)
                return null;
            for (int index = 0; index < pieces.Count; index++)
            {
                if (pieces[index].GetEnd().DistanceTo(pieces[(index + 1) % pieces.Count].GetStart()) > Tolerance)
                    return null;
            }
            var points = pieces.Select(piece => piece.GetStart()).ToList();
            double area = 0;
            for (int index = 0; index < points.Count; index++)
            {
                var next = points[(index + 1) % points.Count];
                area += points[index].X * next.Y - next.X * points[index].Y;
            }
            return Math.Abs(area) / 2 > Tolerance ? new ContourResult(points) : null;
        }
    }
}
