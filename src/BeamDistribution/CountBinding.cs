/*
 * Holds a count and a start index, 10 and 0 by default, and ApplyCountBinding reloads both from a
 * LinearMeasurements structure.
 */
namespace BeamDistribution
{
    public class CountBinding
    {
        public AppBootstrap.ModelParameter Count { get; set; } = new AppBootstrap.ModelParameter(10d);
        public AppBootstrap.ModelParameter StartIndex { get; set; } = new AppBootstrap.ModelParameter(0d);

        public void ApplyCountBinding(Structures.LinearMeasurements parameters)
        {
            Count.Value = parameters.GetCount();
            StartIndex.Value = parameters.GetStartIndex();
        }
    }
}
