using TFlex.Drawing;
using TFlex.Model;
using TFlex.Model.Model2D;

namespace MetalImport
{
    /// <summary>
    /// A circular arc from its start point through its arc point to its end point.
    /// </summary>
    internal class AreaItemArc : AreaItem
    {
        public Point ArcPoint { get; private set; }

        public static AreaItemArc GetArc(Point start, Point end, Point arcPoint)
        {
            var arc = new AreaItemArc { ArcPoint = arcPoint };
            arc.SetStartPoint(start);
            arc.SetEndPoint(end);
            return arc;
        }

        public override Outline CreateOutline(Document document, Node start, Node end) =>
            new ThreePointArcOutline(document, start, new FreeNode(document, ArcPoint.X, ArcPoint.Y), end);
    }
}
