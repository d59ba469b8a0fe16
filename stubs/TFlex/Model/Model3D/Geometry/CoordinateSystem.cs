// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class CoordinateSystem
    {
        public CoordinateSystem() { }
        public CoordinateSystem(CoordinateSystem other) { Origin = new Point3D(other.Origin); DirectionX = new Direction(other.DirectionX); DirectionY = new Direction(other.DirectionY); DirectionZ = new Direction(other.DirectionZ); }
        public Point3D Origin { get; set; } = new Point3D(0, 0, 0);
        public Direction DirectionX { get; set; } = new Direction(1, 0, 0);
        public Direction DirectionY { get; set; } = new Direction(0, 1, 0);
        public Direction DirectionZ { get; set; } = new Direction(0, 0, 1);
    }
}
