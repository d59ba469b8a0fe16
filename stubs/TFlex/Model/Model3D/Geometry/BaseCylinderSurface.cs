// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A cylindrical surface.</summary>
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class BaseCylinderSurface : BaseSurface
    {
    }
}
