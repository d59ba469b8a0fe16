// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model2D
{
    public class EllipseGeometry : ObjectGeometry
    {
        public double CenterX { get; set; }

        public double CenterY { get; set; }

        public double X1 { get; set; }

        public double Y1 { get; set; }

        public double X2 { get; set; }

        public double Y2 { get; set; }
    }
}
