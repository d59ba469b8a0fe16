// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model2D
{
    public class SegmentOutline : Outline
    {
        public SegmentOutline(Document document, Node start, Node end) : base(document)
        {
            Start = start;
            End = end;
        }

        public Node Start { get; }

        public Node End { get; }

        public override IList<TFlex.Drawing.Point> GetPoints() => new[] { Start.Position, End.Position };
    }
}
