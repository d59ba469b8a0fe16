// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D.Geometry
{
    public class ModelVertex : BaseVertex
    {

        /// <summary>The vertex's point (the one point of the vertex, read as a model or a base vertex alike).</summary>
        public new BasePoint3D Point { get => base.Point; set => base.Point = value; }

        /// <summary>The geometric vertex: the vertex's point.</summary>
        public BaseVertex Geometry => new BaseVertex { Point = Point };

        public bool Valid => Point != null && Point.Valid;
    }
}
