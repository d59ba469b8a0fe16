using System;
using System.Collections.Generic;
// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>The surface of a face.</summary>
    public class BaseSurface
    {
    }
}
