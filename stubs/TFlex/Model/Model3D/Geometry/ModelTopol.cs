// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class ModelTopol : BaseTopol
    {
        public TopolReference CreateReference() => new TopolReference(null, this);

        /// <summary>A reference to this element for use in the given document.</summary>
        public TopolReference CreateReference(Document document) => new TopolReference(document, this);
    
        /// <summary>The object (body) the element belongs to.</summary>
        public object Owner { get; set; }
}
}
