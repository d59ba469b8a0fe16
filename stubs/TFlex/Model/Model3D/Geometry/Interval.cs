// Stand-in of the CAD host's API (see README).
using System;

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
