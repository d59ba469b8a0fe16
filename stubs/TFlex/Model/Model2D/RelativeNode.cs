// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model2D
{
    /// <summary>A node standing at an offset from another node.</summary>
    public class RelativeNode : Node
    {
        private Node baseNode;
        private double dx;
        private double dy;

        public RelativeNode(Document document) : base(document)
        {
        }

        public Layer Layer { get; set; }

        public void SetOffset(Node node, double offsetX, double offsetY)
        {
            baseNode = node;
            dx = offsetX;
            dy = offsetY;
        }

        public override TFlex.Drawing.Point Position => baseNode == null
            ? new TFlex.Drawing.Point(dx, dy)
            : new TFlex.Drawing.Point(baseNode.Position.X + dx, baseNode.Position.Y + dy);
    }
}
