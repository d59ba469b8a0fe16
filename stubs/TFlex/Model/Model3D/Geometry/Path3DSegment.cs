// Stand-in of the CAD host's API (see README).

using TFlex.Model.Model3D;

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>One segment of a 3D path.</summary>
    public class Path3DSegment
    {
        public Path3D.Path3DSegmentType Type { get; set; }

        public BasePoint3D Start { get; set; }

        public BasePoint3D End { get; set; }

        /// <summary>The arc of an arc segment.</summary>
        public Round3D Round { get; set; }
    }
}
