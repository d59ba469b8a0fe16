using System;
using System.Collections.Generic;
// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D
{
    /// <summary>A coordinate system of a fragment's source document, seen from the assembly.</summary>
    public class ReferenceLCS : LCS
    {
        /// <summary>The source's coordinate system, standing where the geometry given puts it (where the source has it when none).</summary>
        public ReferenceLCS(Document document, LCS original, LCSGeometry geometry = null) : base(null)
        {
            Document = document;
            OriginalName = original.Name;
            Name = original.Name;
            Geometry = geometry ?? original.Geometry;
            if (original.IsConnector())
                ChangeConnectorParameters().CopyFrom(original.ConnectorParameters);
        }

        public string OriginalName { get; }

        /// <summary>The fragment whose source the coordinate system belongs to.</summary>
        public Fragment3D Fragment { get; set; }
    }
}
