// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model2D
{
    /// <summary>A construction circle given by its centre node and radius.</summary>
    public class CircleConstruction : Construction
    {
        public CircleConstruction(Document document) : base(document)
        {
        }

        public Node Center { get; private set; }

        public Parameter Radius { get; private set; }

        public void SetCenterAndRadius(Node center, Parameter radius)
        {
            Center = center;
            Radius = radius;
        }

        /// <summary>The three nodes the circle runs through, when it is given by them (SetThreeNodes).</summary>
        public Node[] ThroughNodes { get; private set; }

        public void SetThreeNodes(Node first, Node second, Node third)
        {
            ThroughNodes = new[] { first, second, third };
        }
    }
}
