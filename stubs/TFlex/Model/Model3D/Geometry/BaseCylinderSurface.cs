using System;
using System.Collections.Generic;
// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A cylindrical surface.</summary>
    public class BaseCylinderSurface : BaseSurface
    {
        /// <summary>The cylinder's axis.</summary>
        public BaseAxis Axis { get; set; }
    }
}
