// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model2D
{
    /// <summary>An ellipse given by the two ends of an axis and the other radius.</summary>
    public class TwoPointEllipseOutline : Outline
    {
        public TwoPointEllipseOutline(Document document, Node start, Node end, double radius) : base(document)
        {
            StartNode = start;
            EndNode = end;
            Radius = radius;
        }

        public Node StartNode { get; }

        public Node EndNode { get; }

        public double Radius { get; set; }

        public override IList<TFlex.Drawing.Point> GetPoints()
        {
            return new List<TFlex.Drawing.Point> { StartNode.Position, EndNode.Position };
        }
    }
}
