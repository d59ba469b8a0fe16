// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model3D
{
    public class LCS
    {
        public TFlex.Model.Model3D.Geometry.LCSGeometry Geometry { get; set; } = new TFlex.Model.Model3D.Geometry.LCSGeometry();
    }
}
