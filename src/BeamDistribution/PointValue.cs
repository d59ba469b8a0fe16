using System;

namespace BeamDistribution
{
    /// <summary>
    /// The beam placed at each point of the row: its profile, material and fix point.
    /// </summary>
    public class PointValue
    {
        public Status.SteelSection Profile { get; private set; }

        public string Material { get; private set; }

        public FixPointMode FixPoint { get; set; }

        public Guid Guid => Profile?.Guid ?? Guid.Empty;

        public void SetProfile(Status.SteelSection profile) => Profile = profile;

        public void SetMaterial(string material) => Material = material;
    }
}
