using System;
using System.Collections.Generic;
// Stand-in of the CAD host's API (see README).

using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>A reference to an element of a body's topology.</summary>
    public class TopolReference : Object3D
    {
        public TopolReference(Document document, ModelTopol topol) : base(document)
        {
            Topol = topol;
        }

        public ModelTopol Topol { get; }
    
        /// <summary>The object the reference belongs to, when it is not its element's body.</summary>
        public ModelObject Owner { get; set; }

        /// <summary>The kind of geometry of the referenced element.</summary>
        public GeometryType GeometryType { get; set; } = GeometryType.None;
}
}
