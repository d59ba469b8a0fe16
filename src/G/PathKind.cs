namespace G
{
    /// <summary>What a fragment laid along a path is (GridFragmentBuilder lays rods).</summary>
    public enum PathKind
    {
        Rod
    }
}
