// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model2D
{
    public class CircleArcGeometry : ObjectGeometry
    {
        public double CenterX { get; set; }

        public double CenterY { get; set; }

        public double StartX { get; set; }

        public double StartY { get; set; }

        public double EndX { get; set; }

        public double EndY { get; set; }

        public double MiddleX { get; set; }

        public double MiddleY { get; set; }

        public void GetThreePoints(out double startX, out double startY, out double middleX, out double middleY, out double endX, out double endY)
        {
            startX = StartX;
            startY = StartY;
            middleX = MiddleX;
            middleY = MiddleY;
            endX = EndX;
            endY = EndY;
        }

        public double Radius { get; set; }
    }
}
