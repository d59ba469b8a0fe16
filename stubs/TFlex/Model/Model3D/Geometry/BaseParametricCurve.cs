// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A curve given by parametric functions.</summary>
    public class BaseParametricCurve : Curve
    {
    }
}
