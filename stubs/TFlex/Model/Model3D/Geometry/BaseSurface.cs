// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>The surface of a face.</summary>
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class BaseSurface
    {
    }
}
