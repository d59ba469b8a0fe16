// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    public class ReferenceNode3D : Node3D
    {
        /// <summary>The name of the node the reference was made from.</summary>
        public string OriginalName { get; set; }

        /// <summary>A node of a fragment's source document, seen from the document the fragment is in.</summary>
        public ReferenceNode3D(Document document, Node3D original)
        {
            Document = document;
            Name = original.Name;
            OriginalName = original.Name;
            Geometry.Point = original.Geometry.Point;
        }

        /// <summary>The fragment operation the node comes from.</summary>
        public Operation Owner { get; set; }
    }
}
