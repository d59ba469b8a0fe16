using TFlex.Drawing;
using TFlex.Model;
using TFlex.Model.Model2D;

namespace MetalImport
{
    /// <summary>
    /// One piece of a sheet's outer contour, from its start point to its end point.
    /// </summary>
    internal abstract class AreaItem
    {
        public Point StartPoint { get; protected set; }

        public Point EndPoint { get; protected set; }

        public void SetStartPoint(Point point)
        {
            StartPoint = point;
        }

        public void SetEndPoint(Point point)
        {
            EndPoint = point;
        }

        /// <summary>
        /// Draws the piece between the given nodes.
        /// </summary>
        public abstract Outline CreateOutline(Document document, Node start, Node end);
    }
}
