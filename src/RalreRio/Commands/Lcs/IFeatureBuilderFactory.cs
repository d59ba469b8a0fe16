namespace RalreRio.Commands.Lcs
{
    /// <summary>Makes the builder of a straight beam at a placement (used by the placement command).</summary>
    public interface IFeatureBuilderFactory
    {
        FeatureBuilder Create(PlacementParameters parameters);
    }
}
