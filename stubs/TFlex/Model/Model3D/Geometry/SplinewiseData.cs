// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>The data of a spline through points: the points with their parameters and the end conditions.</summary>
    public class SplinewiseData
    {
        public enum EndType
        {
            ConstSecondDerivative,
            Natural
        }

        public EndType Begin { get; set; }

        public EndType End { get; set; }

        /// <summary>Whether the points' own parameters are used; when false the spline spaces them over 0 to 1.</summary>
        public bool Knots { get; set; }

        public Positions Points { get; } = new Positions();

        /// <summary>The points the spline goes through.</summary>
        public class Positions : List<Positions.Position>
        {
            public class Position
            {
                public Position(BasePoint3D point, double parameter)
                {
                    Point = new Point3D(point);
                    Parameter = parameter;
                }

                public Point3D Point { get; }

                public double Parameter { get; }

                public Point3D Coord => Point;
            }

            public uint Length => (uint)Count;

            public Position this[uint index] => this[(int)index];
        }
    }
}
