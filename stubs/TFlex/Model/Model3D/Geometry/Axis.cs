// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class Axis : BaseAxis
    {
        public Axis() { }

        public Axis(BasePoint3D origin, BaseDirection direction) : base(origin, direction) { }

        public Axis(BaseAxis axis) : base(axis.Origin, axis.Direction) { }
    }
}
