namespace BeamDistribution
{
    public class CountBinding
    {
        public NumericParameter Count { get; set; } = new NumericParameter(10d);
        public NumericParameter StartIndex { get; set; } = new NumericParameter(0d);

        /// <summary>
        /// Reads values from the drawing into the editable parameters, where the default is ten
        /// beams.
        /// </summary>
        public void ApplyCountBinding(Structures.LinearMeasurements parameters)
        {
            Count.Value = parameters.GetCount();
            StartIndex.Value = parameters.GetCount();
        }
    }
}
