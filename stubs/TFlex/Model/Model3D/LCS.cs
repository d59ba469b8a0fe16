// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    public class LCS : Object3D
    {
        public LCS() { }
        public LCS(Document document) : base(document) { }
        public CoordinateSystem Geometry { get; } = new CoordinateSystem();
    }
}
