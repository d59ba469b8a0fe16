// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model2D
{
    /// <summary>An outline between two nodes, along a construction when one is given, else straight.</summary>
    public class ConstructionOutline : Outline
    {
        public ConstructionOutline(Document document, Node start, Node end) : base(document)
        {
            StartNode = start;
            EndNode = end;
        }

        public ConstructionOutline(Document document, Node start, Node end, Construction construction) : this(document, start, end)
        {
            Construction = construction;
        }

        public Node StartNode { get; }

        public Node EndNode { get; }

        public Construction Construction { get; }

        public override IList<TFlex.Drawing.Point> GetPoints()
        {
            return new List<TFlex.Drawing.Point> { StartNode.Position, EndNode.Position };
        }
    }
}
