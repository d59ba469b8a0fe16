// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A topological face.</summary>
    public class BaseFace : ModelTopol
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class BaseFace
    {
    }
}
