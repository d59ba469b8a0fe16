// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model2D
{
    public class CircleGeometry : ObjectGeometry
    {
        public double CenterX { get; set; }

        public double CenterY { get; set; }

        public double Radius { get; set; }
    }
}
