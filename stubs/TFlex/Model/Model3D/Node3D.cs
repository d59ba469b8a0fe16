// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    /// <summary>A 3D node (point).</summary>
    public class Node3D : Object3D
    {
        protected Node3D() { }

        public Node3D(Document document) : base(document)
        {
        }

        public Node3DGeometry Geometry { get; } = new Node3DGeometry();
    }
}
