/*
 * Keeps one spacing value, 300 by default, which ApplyToParameter reloads from the structure's
 * base point.
 */
namespace BeamDistribution
{
    public class ScalarBinding
    {
        public AppBootstrap.ModelParameter Spacing { get; set; } = new AppBootstrap.ModelParameter(300d);

        public void ApplyToParameter(Structures.BasePointsInfo parameters)
        {
            Spacing.Value = parameters.GetBasePoint();
        }
    }
}
