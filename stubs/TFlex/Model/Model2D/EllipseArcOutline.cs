// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;
using System;

namespace TFlex.Model.Model2D
{
    /// <summary>An arc of an ellipse from its start node to its end node; the stand-in keeps the arc's nodes and gives its ends as its points.</summary>
    public class EllipseArcOutline : Outline
    {
        public EllipseArcOutline(Document document, Node center, Node start, Node end, Node axis) : base(document)
        {
            Center = center;
            Start = start;
            End = end;
            Axis = axis;
        }

        public Node Center { get; }

        public Node Start { get; }

        public Node End { get; }

        public Node Axis { get; }

        public override IList<TFlex.Drawing.Point> GetPoints() => new[] { Start.Position, End.Position };
    }
}
