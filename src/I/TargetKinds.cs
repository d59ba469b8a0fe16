namespace I
{
    /// <summary>The kinds the fill command's object selector gives.</summary>
    public static class TargetKinds
    {
        /// <summary>What the rods' direction is taken from: nothing, two nodes, or an edge.</summary>
        public enum Selection
        {
            None,
            Points,
            Edge,
        }
    }
}
