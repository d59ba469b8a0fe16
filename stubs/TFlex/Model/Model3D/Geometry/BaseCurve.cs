// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A parametric curve of model geometry.</summary>
    public class BaseCurve
    {
        /// <summary>The point at the parameter; a plain curve has none.</summary>
        public virtual Point3D Eval(double t) => null;

        /// <summary>The unit tangent at the parameter; a plain curve has none.</summary>
        public virtual Direction Tangent(double t) => null;
    }
}
