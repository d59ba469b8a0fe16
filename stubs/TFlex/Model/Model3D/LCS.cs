// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    /// <summary>A local coordinate system; it is a connector once it has connector parameters.</summary>
    public class LCS : Object3D
    {
        private ConnectorParameters connectorParameters;

        public LCS(Document document) : base(document)
        {
        }

        public LCSGeometry Geometry { get; protected set; } = new LCSGeometry();

        public ConnectorParameters ConnectorParameters => connectorParameters;

        public bool IsConnector() => connectorParameters != null;

        public ConnectorParameters ChangeConnectorParameters()
        {
            return connectorParameters ?? (connectorParameters = new ConnectorParameters());
        }

        public void SetUniqueName(string name)
        {
            Name = name;
        }
        public LCS() { }
    }
}
