// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A range of curve parameters.</summary>
    public class BaseInterval
    {
        public double Start { get; set; }
        public double End { get; set; }

        public BaseInterval(double start, double end)
        {
            Start = start;
            End = end;
        }
    }
}
