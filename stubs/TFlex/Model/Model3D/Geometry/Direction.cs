// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model3D.Geometry
{
    public class Direction : BaseDirection
    {
        public Direction()
        {
        }

        public Direction(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Direction(BaseDirection direction)
            : this(direction.X, direction.Y, direction.Z)
        {
        }
    }
}
