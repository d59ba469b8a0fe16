using TFlex.Drawing;
using TFlex.Model;
using TFlex.Model.Model2D;

namespace MetalImport
{
    /// <summary>
    /// A whole circle, drawn on its own (an inner loop such as a hole).
    /// </summary>
    internal class AreaItemCircle
    {
        private Point center;
        private double radius;

        public void SetPoint(Point point)
        {
            center = point;
        }

        public void SetSize(double size)
        {
            radius = size;
        }

        public Outline Fill(Document document, Page page) =>
            new CircleOutline(document, new FreeNode(document, center.X, center.Y), radius) { Page = page };
    }
}
