// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model2D
{
    /// <summary>A construction ellipse given by the two ends of its major axis and its minor radius.</summary>
    public class EllipseConstruction : Construction
    {
        public EllipseConstruction(Document document) : base(document)
        {
        }

        public Node First { get; private set; }

        public Node Second { get; private set; }

        public Parameter MinorRadius { get; private set; }

        public void SetTwoNodesAndRadius(Node first, Node second, Parameter minorRadius)
        {
            First = first;
            Second = second;
            MinorRadius = minorRadius;
        }
    }
}
