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

        /// <summary>The cylinder's radius.</summary>
        public double Radius { get; set; }

        /// <summary>The direction from the axis that angles on the surface are measured from.</summary>
        public Direction ReferenceDirection { get; set; }
    }
}
