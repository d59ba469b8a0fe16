using D;
using TFlex.Model.Model3D;

namespace RalreRio.Commands.Lcs
{
    /// <summary>
    /// Builds a straight beam at a placement (the placement command's container gives it for
    /// IFeatureBuilderFactory): a fragment of the section's profile file with its material, fixed
    /// by the placement's coordinate system and tagged as a straight beam (so the context menu finds it again).
    /// </summary>
    public class FeatureBuilderFactory : IFeatureBuilderFactory
    {
        public FeatureBuilder Create(PlacementParameters parameters) => new FeatureBuilder(parameters);
    }
}
