namespace E
{
    /// <summary>
    /// Settings of the route mode: distance between beam axes, three offsets and how the beams are
    /// distributed.
    /// </summary>
    public class AxisSpacing : SpacingSettings
    {
        private double distance;
        private double firstOffset;
        private double secondOffset;
        private double thirdOffset;
        private SpacingModel.DistributionType distribution = SpacingModel.DistributionType.SameBetween;

        public double Distance { get => distance; set => Set(ref distance, value); }

        public double FirstOffset { get => firstOffset; set => Set(ref firstOffset, value); }

        public double SecondOffset { get => secondOffset; set => Set(ref secondOffset, value); }

        public double ThirdOffset { get => thirdOffset; set => Set(ref thirdOffset, value); }

        public SpacingModel.DistributionType Distribution { get => distribution; set => Set(ref distribution, value); }
    }
}
