// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A 3D path made of line and arc segments.</summary>
    public class Path3D
    {
        public enum Path3DSegmentType
        {
            Line,
            Arc
        }

        public Path3DSegment[] Path3DSegments { get; set; } = new Path3DSegment[0];
    }
}
