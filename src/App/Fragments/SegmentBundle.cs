using System.Collections.Generic;
using J;
using TFlex.Model.Model3D.Geometry;
using CurveSegment = I.CurveSegment;

namespace App.Fragments
{
    /// <summary>
    /// One run of the rail between two posts as the path builder gathers it before it builds: the segments, the
    /// up direction, the start and end corners, whether it is highlighted, the profile and its rotation; its getters
    /// in the order the builder hands them to the constructor.
    /// </summary>
    public class SegmentBundle
    {
        private readonly List<CurveSegment> segments;
        private readonly BaseDirection direction;
        private readonly CornerOffset startCorner;
        private readonly CornerOffset endCorner;
        private readonly bool highlighted;
        private readonly ParameterValue profile;
        private readonly double rotation;

        public SegmentBundle(List<CurveSegment> segments, BaseDirection direction, CornerOffset startCorner, CornerOffset endCorner, bool highlighted, ParameterValue profile, double rotation)
        {
            this.segments = segments;
            this.direction = direction;
            this.startCorner = startCorner;
            this.endCorner = endCorner;
            this.highlighted = highlighted;
            this.profile = profile;
            this.rotation = rotation;
        }

        public List<CurveSegment> GetSegments() => segments;

        public BaseDirection GetDirection() => direction;

        public CornerOffset GetStartCorner() => startCorner;

        public CornerOffset GetEndCorner() => endCorner;

        public bool IsHighlighted() => highlighted;

        public ParameterValue GetProfile() => profile;

        public double GetRotation() => rotation;
    }
}
