// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class IntersectCurveData : List<IntersectCurveData.Intersection>
    {
        /// <summary>A point where two curves meet.</summary>
        public class Intersection
        {
            public Intersection(BasePoint3D coord) { Coord = new Point3D(coord); }

            public Point3D Coord { get; }

            /// <summary>The parameter of the point on the second curve.</summary>
            public double Param2 { get; set; }
        }

        public uint Length => (uint)Count;

        public Intersection this[uint index] => this[(int)index];
    }
}
