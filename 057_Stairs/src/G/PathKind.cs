namespace G
{
    /// <summary>What a fragment laid along a path is (written for the build from GridFragmentBuilder, which lays rods).</summary>
    public enum PathKind
    {
        Rod
    }
}
