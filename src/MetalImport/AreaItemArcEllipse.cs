using TFlex.Drawing;
using TFlex.Model;
using TFlex.Model.Model2D;

namespace MetalImport
{
    /// <summary>
    /// An arc of an ellipse from its start point to its end point, given by its centre and a point on it.
    /// </summary>
    internal class AreaItemArcEllipse : AreaItem
    {
        private Point center;
        private Point arcPoint;

        public void SetPointCenter(Point point)
        {
            center = point;
        }

        public void SetPointArc(Point point)
        {
            arcPoint = point;
        }

        public override Outline CreateOutline(Document document, Node start, Node end) =>
            new EllipseArcOutline(document, new FreeNode(document, center.X, center.Y), start, end, new FreeNode(document, arcPoint.X, arcPoint.Y));
    }
}
