// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class BaseUVBox
    {
        public double LowU { get; set; }
        public double LowV { get; set; }
        public double HighU { get; set; }
        public double HighV { get; set; }
    }
}
