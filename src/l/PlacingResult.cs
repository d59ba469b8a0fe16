namespace l
{
    /// <summary>What the operation executor hands back from a placing.</summary>
    internal class PlacingResult
    {
        private readonly G.ResultHandle handle;

        public PlacingResult(G.ResultHandle handle)
        {
            this.handle = handle;
        }

        /// <summary>The created fragment's handle; null when nothing was placed.</summary>
        public G.ResultHandle GetHandle() => handle;
    }
}
