using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace I
{
    /// <summary>
    /// A coordinate system given by three nodes: its origin, a point on its X axis and one towards its Y axis
    /// (049's bends place their fragments by these).
    /// </summary>
    public class PointCollector
    {
        private NodeBuilder origin;
        private NodeBuilder first;
        private NodeBuilder second;
        private PointsLCS lcs;
        private readonly List<Node3D> nodes = new List<Node3D>();

        public void SetOrigin(NodeBuilder value) => origin = value;

        public void SetFirst(NodeBuilder value) => first = value;

        public void SetSecond(NodeBuilder value) => second = value;

        public void A(NodeBuilder value) => SetOrigin(value);

        public void a(NodeBuilder value) => SetFirst(value);

        public void B(NodeBuilder value) => SetSecond(value);

        /// <summary>Makes the three nodes and the coordinate system on them.</summary>
        public PointsLCS Build(Document document)
        {
            nodes.Clear();
            Node3D originNode = origin.CreatePoint(document), xNode = first.CreatePoint(document), yNode = second.CreatePoint(document);
            nodes.AddRange(new[] { originNode, xNode, yNode });
            lcs = new PointsLCS(document)
            {
                PointToOrigin = originNode.Geometry.Point,
                PointToAxisX = xNode.Geometry.Point,
                PointToAxisY = yNode.Geometry.Point
            };
            lcs.Regenerate(true);
            return lcs;
        }

        public PointsLCS A(Document document) => Build(document);

        public PointsLCS GetLcs() => lcs;

        public IEnumerable<Node3D> GetNodes() => nodes;
    }
}
