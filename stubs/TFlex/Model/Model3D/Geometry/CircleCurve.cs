// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class CircleCurve : BaseCircleCurve
    {
        public CircleCurve() { }

        public CircleCurve(double radius, BasePoint3D center, BaseDirection normal, BaseDirection xDirection) : base(radius, center, normal, xDirection) { }
    }
}
