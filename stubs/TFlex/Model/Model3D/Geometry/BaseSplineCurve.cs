// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A spline curve.</summary>
    public class BaseSplineCurve : Curve
    {
    }
}
