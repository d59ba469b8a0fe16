namespace BeamDistribution
{
    /// <summary>
    /// Settings of a linear beam row: rotation and direction flags, the beam, its length and the
    /// distance settings.
    /// </summary>
    public class DistributionParameters
    {
        public bool IsAutoRotationEnabled { get; set; }

        public bool IsInverse { get; set; }

        public bool ContourTrace { get; set; }

        public double Rotation { get; set; }

        public PointValue Point { get; set; }

        public PointValue BeamProfile { get; set; }

        public double Length { get; set; }

        public double MountOffset { get; set; }

        public LinearDistributeOption LinearDistributeOption { get; } = new LinearDistributeOption();

        private bool isMirrored;

        /// <summary>
        /// Sets mirroring: a mirrored row is measured from the end of the path instead of its start.
        /// </summary>
        public void B(bool mirror) => isMirrored = mirror;

    }
}
