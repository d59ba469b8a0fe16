namespace E
{
    /// <summary>
    /// Settings of the mode with a gap: distance and two offsets.
    /// </summary>
    public class ValueSpacing : SpacingSettings
    {
        private double distance;
        private double firstOffset;
        private double secondOffset;

        public double Distance { get => distance; set => Set(ref distance, value); }

        public double FirstOffset { get => firstOffset; set => Set(ref firstOffset, value); }

        public double SecondOffset { get => secondOffset; set => Set(ref secondOffset, value); }
    }
}
