// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class IntersectCurveSurfaceData : IEnumerable<IntersectCurveSurfaceData.Intersection>
    {
        private readonly List<Intersection> items = new List<Intersection>();

        public uint Length => (uint)items.Count;

        public Intersection this[uint index] => items[(int)index];

        public void Add(Intersection intersection) => items.Add(intersection);

        /// <summary>A point where a curve meets a surface: the point, the curve's parameter there and the surface's UV.</summary>
        public class Intersection
        {
            public Intersection(BasePoint3D coord, double param, UV uv)
            {
                Coord = new Point3D(coord);
                Param = param;
                UV = uv;
            }

            public Point3D Coord { get; }

            public double Param { get; }

            public UV UV { get; }

            /// <summary>How the curve meets the surface there.</summary>
            public enum IntersectionType
            {
                NoIntersection,
                Crossing
            }

            /// <summary>A point the stand-in works out is one where the curve crosses the surface.</summary>
            public IntersectionType Type { get; set; } = IntersectionType.Crossing;
        }
    
        public IEnumerator<Intersection> GetEnumerator() => items.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
