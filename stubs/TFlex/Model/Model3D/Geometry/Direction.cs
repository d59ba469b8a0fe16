using System;
// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A direction (vector) of model geometry.</summary>
    public class Direction : BaseDirection
    {
        public Direction(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
        public Direction() { }

        public Direction(BaseDirection d) : base(d.X, d.Y, d.Z) { }

        public new Direction NormalizedVector()
        {
            BaseDirection d = base.NormalizedVector();
            return new Direction(d.X, d.Y, d.Z);
        }
    }
}
