namespace RalreRio.Commands.Lcs
{
    /// <summary>Makes the builder of a straight beam at a placement (written for the build from its caller, the placement command).</summary>
    public interface IFeatureBuilderFactory
    {
        FeatureBuilder Create(PlacementParameters parameters);
    }
}
