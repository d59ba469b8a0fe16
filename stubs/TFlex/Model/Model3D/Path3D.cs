// Stand-in of the CAD host's API (see README).
using System;
using TFlex.Model.Model3D.Geometry;
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    public class Path3D : Object3D
    {
        public enum Path3DSegmentType
        {
            Line,
            Arc
        }

        public Path3DSegment[] Path3DSegments { get; set; } = new Path3DSegment[0];

        /// <summary>The path's geometry: its reference point and its wire bodies.</summary>
        public PathGeometry Geometry { get; set; } = new PathGeometry(null);
    
        public Path3D() { }

        public Path3D(Document document) : base(document) { }

        /// <summary>The transformation from the path's own coordinates to the model's (the stand-in's paths lie in the model's: none).</summary>
        public TransformationMatrix GetTransformationMatrix() => new TransformationMatrix();
}
}
