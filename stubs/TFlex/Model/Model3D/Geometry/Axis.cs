// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class Axis : BaseAxis
    {
        public Axis(BasePoint3D origin, BaseDirection direction)
        {
            Origin = new Point3D(origin);
            Direction = new Direction(direction);
        }
        public Axis() { }

        public Axis(BaseAxis axis) : base(axis.Origin, axis.Direction) { }
    }
}
