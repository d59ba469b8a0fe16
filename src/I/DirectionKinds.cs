namespace I
{
    /// <summary>The kinds the fill command's dimension editor gives.</summary>
    public static class DirectionKinds
    {
        /// <summary>How the step between the rods is dimensioned; the one kind the code names is the default (between axes).</summary>
        public enum DimensionArgs
        {
            Default,
        }
    }
}
