namespace BeamDistribution
{
    public class DistributionBinding
    {
        public NumericParameter Length { get; set; } = new NumericParameter(300d);
        /// <summary>
        /// Defaults describe a variable spread of length 300 with zero offset and zero limits.
        /// </summary>
        public Structures.DistributionMode Mode { get; set; } = Structures.DistributionMode.Variable;
        public NumericParameter Offset { get; set; } = new NumericParameter(0d);
        public NumericParameter MinDistance { get; set; } = new NumericParameter(0d);
        public NumericParameter MaxDistance { get; set; } = new NumericParameter(0d);

        /// <summary>
        /// Opposite of ApplyDistributionBinding: copies the drawing's values into these editable
        /// parameters so they can be saved.
        /// </summary>
        public void ApplyFromBinding(Structures.Points parameters)
        {
            Length.Value = parameters.GetLength();
            Mode = parameters.GetMode();
            Offset.Value = parameters.GetOffset();
            MinDistance.Value = parameters.GetMinDistance();
            MaxDistance.Value = parameters.GetMaxDistance();
        }
    }
}
