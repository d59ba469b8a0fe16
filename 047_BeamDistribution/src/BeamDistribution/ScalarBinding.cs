namespace BeamDistribution
{
    public class ScalarBinding
    {
        public NumericParameter Spacing { get; set; } = new NumericParameter(300d);

        /// <summary>
        /// Reads the drawing's spacing back into the editable value, which defaults to 300.
        /// </summary>
        public void ApplyToParameter(Structures.BasePointsInfo parameters)
        {
            Spacing.Value = parameters.GetBasePoint();
        }
    }
}
