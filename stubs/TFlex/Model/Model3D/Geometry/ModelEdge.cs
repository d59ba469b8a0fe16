// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D.Geometry
{
    public class ModelEdge : BaseEdge
    {
        public EdgeGeometry Geometry { get; } = new EdgeGeometry();

        /// <summary>Points along the edge from its start to its end, in the document's units.</summary>
        public List<Point3D> Points { get; } = new List<Point3D>();
    
        public override IList<Point3D> GetPolyline() => Points;
    }
}
