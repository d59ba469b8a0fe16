using D;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace l
{
    /// <summary>
    /// A profile fragment placed at a coordinate system in the place of an imported one:
    /// the profile, the coordinate system, its origin, the
    /// source's coordinate system name, whether it is a connector.
    /// </summary>
    internal class ConnectorOperationBuilder
    {
        public ConnectorOperationBuilder(IObjectDescriptorSource descriptor, Document document, LCS lcs)
        {
            Descriptor = descriptor;
            Document = document;
            Lcs = lcs;
        }

        public IObjectDescriptorSource Descriptor { get; }

        public Document Document { get; }

        public LCS Lcs { get; }

        public Point3D Origin { get; private set; }

        public string SourceLcsName { get; private set; }

        public bool IsConnector { get; private set; }

        public void SetOrigin(Point3D origin) => Origin = origin;

        public void SetSourceLcsName(string name) => SourceLcsName = name;

        public void SetIsConnector(bool value) => IsConnector = value;
    }
}
