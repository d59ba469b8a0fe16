using TFlex.Model;
using TFlex.Model.Model3D;

namespace I
{
    /// <summary>
    /// A node placed by three real properties of a plug-in operation (049's bends
    /// and handrail keep their points as properties in document units and make nodes of them in the model's).
    /// </summary>
    public class NodeBuilder
    {
        private readonly string x;
        private readonly string y;
        private readonly string z;
        private readonly ExternalOperation operation;

        public NodeBuilder(string x, string y, string z, ExternalOperation operation)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.operation = operation;
        }

        private Parameter Coordinate(string name) => new Parameter(operation?.GetRealProperty(name) ?? 0.0);

        /// <summary>A node in the document at the properties' point (its coordinates the properties, in document units).</summary>
        public Node3D CreatePoint(Document document)
        {
            var node = new CoordinateNode3D(document) { X = Coordinate(x), Y = Coordinate(y), Z = Coordinate(z) };
            node.Regenerate(true);
            return node;
        }
    }
}
