// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class Interval : BaseInterval
    {
        public Interval(double start, double end)
            : base(start, end)
        {
        }
    }
}
