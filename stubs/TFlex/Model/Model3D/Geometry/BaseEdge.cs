// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Model.Model3D.Geometry
{
    public class BaseEdge : ModelTopol
    {
        public BaseCurve Curve { get; set; }

        /// <summary>The range of the curve's parameter that the edge covers.</summary>
        public BaseInterval Interval { get; set; }

        /// <summary>The edge's start and end vertices.</summary>
        public BaseVertex[] Vertices { get; set; }
    
        /// <summary>Points along the edge from its start to its end: here its vertices' points.</summary>
        public virtual IList<Point3D> GetPolyline() => (Vertices ?? new BaseVertex[0]).Select(v => new Point3D(v.Point)).ToList();

        /// <summary>
        /// The point of the edge farthest along the first direction; among points equally far, the one farthest along
        /// the second, then the third. The edge's points are its polyline, or 65 points of its curve over its interval
        /// when it has none. Null when the edge has no points.
        /// </summary>
        public Point3D FindExtreme(BaseDirection first, BaseDirection second, BaseDirection third)
        {
            List<Point3D> points = GetPolyline().ToList();
            if (points.Count == 0 && Curve != null && Interval != null)
            {
                for (int i = 0; i <= 64; i++)
                {
                    Point3D p = Curve.Eval(Interval.Start + (Interval.End - Interval.Start) * i / 64.0);
                    if (p != null)
                    {
                        points.Add(p);
                    }
                }
            }
            Point3D best = null;
            foreach (Point3D p in points)
            {
                if (best == null)
                {
                    best = p;
                    continue;
                }
                Direction d = p - best;
                foreach (BaseDirection axis in new[] { first, second, third })
                {
                    double along = d.DotProduct(axis);
                    if (along > 1e-9)
                    {
                        best = p;
                        break;
                    }
                    if (along < -1e-9)
                    {
                        break;
                    }
                }
            }
            return best;
        }

        /// <summary>Whether the edge runs the same way as its curve.</summary>
        public bool Sense { get; set; } = true;
    }
}
