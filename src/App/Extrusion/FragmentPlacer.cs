using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.Extrusion
{
    /// <summary>The hole pattern's fastener lengths and groups (049's HolePatternOperation).</summary>
    public static class FragmentPlacer
    {
        /// <summary>
        /// The base length the fastener set needs (its stack over the clamped distance) and the hole depth (the clamped
        /// distance, the set's own hole depth for anchors and studs); the current length is kept.
        /// </summary>
        public static void Arrange(ref double currentLength, ref double baseLength, ref double depth, HoleParameterSet parameters, AssemblyObjectBuilder spec, double distance, int operations)
        {
            baseLength = parameters?.Length ?? distance;
            ConnectorKind kind = spec?.GetConnectorKind() ?? ConnectorKind.Bolt;
            if ((kind == ConnectorKind.Anchor || kind == ConnectorKind.Stud) && spec.GetHoleCount() > 0)
                depth = spec.GetHoleSpecs()[0].GetDepth().Value;
            else
                depth = distance;
        }

        /// <summary>The operation's group (named after it) with a group of its operations and one of its fragments, made when missing and asked for.</summary>
        public static void Arrange(Document document, ref Model3DObjectGroup parent, ref Model3DObjectGroup operations, ref Model3DObjectGroup fragments, bool create, ExternalOperation operation)
        {
            if (!create)
                return;
            if (parent == null)
                parent = new Model3DObjectGroup(document, operation?.Name ?? string.Empty);
            if (operations == null)
            {
                operations = new Model3DObjectGroup(document, nameof(operations));
                parent.Add(operations);
            }
            if (fragments == null)
            {
                fragments = new Model3DObjectGroup(document, nameof(fragments));
                parent.Add(fragments);
            }
        }
    }
}
