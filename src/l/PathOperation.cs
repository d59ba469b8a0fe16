using MetalImport;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace l
{
    /// <summary>
    /// A catalogue profile placed along a 3D path (020's path tool): its fragment is
    /// inserted from the point at the given distance along the path (from its start, or from its end in the "End"
    /// modes) to the path's far end, through 061's ProfileData (the profile's fragment from start to end); when
    /// turned to the base direction, the section's Y axis follows it. A path of no length places nothing.
    /// </summary>
    internal class PathOperation : PlacingOperation
    {
        private readonly Document document;
        private readonly D.ObjectHandle profile;
        private readonly Path3D path;
        private readonly BaseDirection baseDirection;
        private Parameter distance = new Parameter(0.0);
        private G.DirectionMode mode;
        private bool followBaseDirection;

        public PathOperation(Document document, D.ObjectHandle profile, Path3D path, BaseDirection baseDirection)
        {
            this.document = document;
            this.profile = profile;
            this.path = path;
            this.baseDirection = baseDirection;
        }

        /// <summary>The distance from the path's origin (in document units).</summary>
        public void SetDistance(Parameter distance) => this.distance = distance;

        public void SetDirectionMode(G.DirectionMode mode) => this.mode = mode;

        /// <summary>Whether the section is turned to the base direction.</summary>
        public void SetFollowBaseDirection(bool followBaseDirection) => this.followBaseDirection = followBaseDirection;

        public override G.ResultHandle Execute()
        {
            var line = new BeamDistribution.PathOperation(path);
            double length = line.GetLength();
            if (length <= 0 || profile?.Profile == null)
                return null;
            bool fromEnd = mode == G.DirectionMode.PlaceOnBeamEnd || mode == G.DirectionMode.PlaceTo2DEnd;
            double along = distance.Value * new UnitConverter(document).Scale;
            double at = fromEnd ? length - along : along;
            Point3D start = line.GetPoint(at);
            Point3D end = line.GetPoint(fromEnd ? 0 : length);
            if (start.Distance(end) <= 1e-9)
                return null;
            var data = ProfileData.FromCandidate(profile.Profile);
            data.SetMaterial(profile.Material);
            Direction up = followBaseDirection && baseDirection != null ? new Direction(baseDirection.X, baseDirection.Y, baseDirection.Z) : null;
            return new G.ResultHandle(data.CreateFragment(document, start, end, up));
        }
    }
}
