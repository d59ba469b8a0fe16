using TFlex.Drawing;
using TFlex.Model;
using TFlex.Model.Model2D;

namespace MetalImport
{
    /// <summary>
    /// A whole ellipse, given by its centre, the end of its major axis and its minor radius, drawn on its own.
    /// </summary>
    internal class AreaItemEllipse
    {
        private Point center;
        private Point axisPoint;
        private double minorRadius;

        public void SetCenterPoint(Point point)
        {
            center = point;
        }

        public void SetHighWayPoint(Point point)
        {
            axisPoint = point;
        }

        public void SetEllipseSizes(double minor)
        {
            minorRadius = minor;
        }

        public Outline Fill(Document document, Page page) =>
            new EllipseOutline(document, new FreeNode(document, center.X, center.Y), new FreeNode(document, axisPoint.X, axisPoint.Y), minorRadius) { Page = page };
    }
}
