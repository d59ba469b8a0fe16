/*
 * Stores the fixed-distance settings, by default a length of 300, Variable mode, and zero offset
 * and limits. ApplyFromBinding overwrites all five from a Points structure, the reverse of
 * ApplyDistributionBinding in the extensions.
 */
namespace BeamDistribution
{
    public class DistributionBinding
    {
        public AppBootstrap.ModelParameter Length { get; set; } = new AppBootstrap.ModelParameter(300d);
        public Structures.DistributionMode Mode { get; set; } = Structures.DistributionMode.Variable;
        public AppBootstrap.ModelParameter Offset { get; set; } = new AppBootstrap.ModelParameter(0d);
        public AppBootstrap.ModelParameter MinDistance { get; set; } = new AppBootstrap.ModelParameter(0d);
        public AppBootstrap.ModelParameter MaxDistance { get; set; } = new AppBootstrap.ModelParameter(0d);

        public void ApplyFromBinding(Structures.Points parameters)
        {
            Length.Value = parameters.GetLength();
            // Mode is a plain enum rather than a ModelParameter, so it is assigned directly
            // instead of through Value.
            Mode = parameters.GetMode();
            Offset.Value = parameters.GetOffset();
            MinDistance.Value = parameters.GetMinDistance();
            MaxDistance.Value = parameters.GetMaxDistance();
        }
    }
}
