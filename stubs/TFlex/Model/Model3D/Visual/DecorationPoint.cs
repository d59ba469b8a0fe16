// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model.Model3D.Visual
{
    /// <summary>A point drawn over the model view; its size is the line width.</summary>
    public class DecorationPoint : Decoration
    {
        public DecorationPoint(string name, FloatVector point) : base(name) { Point = point; }

        public DecorationPoint(string name, FloatVector point, float size) : this(name, point) { LineWidth = size; }

        public DecorationPoint(string name, Geometry.BasePoint3D point) : this(name, new FloatVector(point)) { }

        public FloatVector Point { get; }
    }
}
