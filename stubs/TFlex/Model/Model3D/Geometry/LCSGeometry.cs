// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Model.Model3D.Geometry
{
    public class LCSGeometry
    {
        public Point3D Origin { get; set; } = new Point3D(0, 0, 0);
        public Direction DirectionX { get; set; } = new Direction(1, 0, 0);
        public Direction DirectionY { get; set; } = new Direction(0, 1, 0);
        public Direction DirectionZ { get; set; } = new Direction(0, 0, 1);

        public Axis AxisX => new Axis(Origin, DirectionX);
        public Axis AxisY => new Axis(Origin, DirectionY);
        public Axis AxisZ => new Axis(Origin, DirectionZ);
    }
}
