// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class ModelTopol : BaseTopol
    {
        public TopolReference CreateReference() => ExistentReference = new TopolReference(null, this);

        /// <summary>The reference made last for this element; null when none was made.</summary>
        public TopolReference ExistentReference { get; private set; }

        /// <summary>A reference to this element for use in the given document.</summary>
        public TopolReference CreateReference(Document document) => ExistentReference = new TopolReference(document, this);
    
        /// <summary>The object (body) the element belongs to.</summary>
        public ModelObject Owner { get; set; }
}
}
