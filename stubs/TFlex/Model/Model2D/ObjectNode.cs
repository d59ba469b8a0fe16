// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model2D
{
    /// <summary>A node at a characteristic point of an object (the point of that index of an outline).</summary>
    public class ObjectNode : Node
    {
        public ObjectNode(Document document, int index, ModelObject parent) : base(document)
        {
            Index = index;
            ParentObject = parent;
        }

        public int Index { get; }

        public ModelObject ParentObject { get; set; }

        public override TFlex.Drawing.Point Position
        {
            get
            {
                var points = (ParentObject as Outline)?.GetPoints();
                return points != null && Index >= 0 && Index < points.Count ? points[Index] : new TFlex.Drawing.Point(0, 0);
            }
        }
    }
}
