// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex.Model.Model3D
{
    /// <summary>A 3D path made of 2D paths, each drawn on a workplane (its segments).</summary>
    public class Path2DPath : Path3D
    {
        public Path2DPath(Document document) : base(document)
        {
        }

        public SegmentsSet Segments { get; } = new SegmentsSet();

        /// <summary>The path's segments in order.</summary>
        public class SegmentsSet : List<SegmentsSet.Segment>
        {
            /// <summary>A 2D path on the workplane it is drawn on.</summary>
            public class Segment
            {
                public Segment(Workplane workplane, Model2D.PathConstruction path)
                {
                    Workplane = workplane;
                    Path = path;
                }

                public Workplane Workplane { get; }

                public Model2D.PathConstruction Path { get; }
            }
        }
    }
}
