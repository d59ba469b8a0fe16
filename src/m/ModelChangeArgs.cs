namespace m
{
    /// <summary>A change of the rods' profile (its footprint, GetFootprint()).</summary>
    public class ModelChangeArgs : System.EventArgs
    {
        private readonly Status.SteelSection footprint;

        public ModelChangeArgs(Status.SteelSection footprint)
        {
            this.footprint = footprint;
        }

        public Status.SteelSection GetFootprint() => footprint;
    }
}
