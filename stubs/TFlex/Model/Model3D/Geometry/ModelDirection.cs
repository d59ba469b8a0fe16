// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class ModelDirection : Direction
    {
        public ModelDirection() { }

        public ModelDirection(double x, double y, double z) : base(x, y, z) { }

        public ModelDirection(BaseDirection d) : base(d) { }
    }
}
