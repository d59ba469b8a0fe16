namespace E
{
    /// <summary>
    /// Settings of the same-between mode: number of beams and the step.
    /// </summary>
    public class RadialSpacing : SpacingSettings
    {
        private int count;
        private double step;

        public int Count { get => count; set => Set(ref count, value); }

        public double Step { get => step; set => Set(ref step, value); }
    }
}
