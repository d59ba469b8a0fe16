namespace f
{
    /// <summary>What a rod is (in 039's trimming): a whole solid, or a closed sketch.</summary>
    public enum FeatureKind
    {
        EntireSolid,
        ClosedSketch,
    }
}
