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
            Arc,
            Round = Arc,
            Polyline
        }

        /// <summary>One segment of the path (a type of the path, as the code names it: Path3D.Path3DSegment).</summary>
        public class Path3DSegment
        {
            public Path3DSegmentType Type { get; set; }

            public BasePoint3D Start { get; set; }

            public BasePoint3D End { get; set; }

            /// <summary>The arc of an arc segment.</summary>
            public Round3D Round { get; set; }
        }

        public Path3DSegment[] Path3DSegments { get; set; } = new Path3DSegment[0];

        /// <summary>The path's geometry: its reference point and its wire bodies.</summary>
        public virtual PathGeometry Geometry { get; set; } = new PathGeometry(null);
    
        public Path3D() { }

        public Path3D(Document document) : base(document) { }

        /// <summary>The transformation from the path's own coordinates to the model's (the stand-in's paths lie in the model's: none).</summary>
        public TransformationMatrix GetTransformationMatrix() => new TransformationMatrix();

        /// <summary>Whether the path runs from its end to its start.</summary>
        public bool Reverse { get; set; }
}
}
