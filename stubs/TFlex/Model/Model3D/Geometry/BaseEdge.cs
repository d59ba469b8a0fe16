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
    }
}
