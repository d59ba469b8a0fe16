// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Geometry
{
    public class ModelBody : BaseBody
    {

    

        /// <summary>Whether the body, taken as a wire, is closed.</summary>
        public bool IsClosedIfWire { get; set; }

        protected override IEnumerable<BasePoint3D> KnownPoints()
        {
            for (int i = 0; i < Vertices.Length; i++)
                if (Vertices[i]?.Point != null)
                    yield return Vertices[i].Point;
        }


        /// <summary>The bodies this one stands among (set when they are gathered); null when it stands alone.</summary>
        public ModelBodies Bodies { get; set; }

        /// <summary>
        /// The points where the edges of the two wire bodies meet (lines and circles worked out), put into the list in
        /// place of what it held; false when they do not meet.
        /// </summary>
        public bool IntersectWire(ModelBody other, ref List<Point3D> points)
        {
            List<Point3D> found = new List<Point3D>();
            foreach (ModelEdge edge in Edges)
            {
                foreach (ModelEdge otherEdge in other.Edges)
                {
                    if (edge.Curve == null || otherEdge.Curve == null || edge.Interval == null || otherEdge.Interval == null)
                    {
                        continue;
                    }
                    IntersectCurveData data = edge.Curve.IntersectCurve(edge.Interval, otherEdge.Curve, otherEdge.Interval, true, null, true, null);
                    if (data != null)
                    {
                        foreach (IntersectCurveData.Intersection hit in data)
                        {
                            found.Add(hit.Coord);
                        }
                    }
                }
            }
            if (found.Count == 0)
            {
                return false;
            }
            points = found;
            return true;
        }

        /// <summary>The length of the body taken as a wire: the sum of its edges' lengths.</summary>
        public double LengthIfWire
        {
            get
            {
                double length = 0.0;
                foreach (ModelEdge edge in Edges)
                {
                    if (edge.Curve != null && edge.Interval != null)
                    {
                        length += edge.Curve.Length(edge.Interval);
                    }
                }
                return length;
            }
        }

    }
}
