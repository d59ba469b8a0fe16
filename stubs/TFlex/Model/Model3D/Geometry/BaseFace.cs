using System;
using System.Collections.Generic;
// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A topological face.</summary>
    public class BaseFace : ModelTopol
    {
        /// <summary>The surface the face lies on.</summary>
        public virtual BaseSurface Surface { get; set; }
    }
}
