// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model2D
{
    /// <summary>A construction line through two nodes.</summary>
    public class LineConstruction : Construction
    {
        public LineConstruction(Document document) : base(document)
        {
        }

        public Node First { get; private set; }

        public Node Second { get; private set; }

        public void SetThroughNodes(Node first, Node second)
        {
            First = first;
            Second = second;
        }
    }
}
