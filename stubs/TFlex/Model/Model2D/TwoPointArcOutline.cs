// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model2D
{
    /// <summary>An arc outline through two nodes with a radius.</summary>
    public class TwoPointArcOutline : Outline
    {
        public TwoPointArcOutline(Document document, Node start, Node end, Parameter radius) : base(document)
        {
            StartNode = start;
            EndNode = end;
            Radius = radius;
        }

        public Node StartNode { get; }

        public Node EndNode { get; }

        public Parameter Radius { get; set; }

        public override IList<TFlex.Drawing.Point> GetPoints() => new List<TFlex.Drawing.Point> { StartNode.Position, EndNode.Position };
    }
}
