// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model2D
{
    public class EllipseArcGeometry : ObjectGeometry
    {
        public double CenterX { get; set; }

        public double CenterY { get; set; }

        public double StartX { get; set; }

        public double StartY { get; set; }

        public double EndX { get; set; }

        public double EndY { get; set; }

        public double X1 { get; set; }

        public double Y1 { get; set; }

        public double X2 { get; set; }

        public double Y2 { get; set; }
    }
}
