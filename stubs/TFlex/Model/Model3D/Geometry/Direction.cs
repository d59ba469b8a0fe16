// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model3D.Geometry
{
    public class Direction : BaseDirection
    {
        public Direction() { }

        public Direction(double x, double y, double z) : base(x, y, z) { }

        public Direction(BasePoint3D d) : base(d.X, d.Y, d.Z) { }
    }
}
