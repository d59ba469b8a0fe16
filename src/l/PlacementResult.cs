namespace l
{
    /// <summary>What a placement of FragmentConverter gives back: its entry.</summary>
    internal class PlacementResult
    {
        private readonly ConvertedEntry entry;

        public PlacementResult(ConvertedEntry entry)
        {
            this.entry = entry;
        }

        public ConvertedEntry GetEntry() => entry;
    }
}
