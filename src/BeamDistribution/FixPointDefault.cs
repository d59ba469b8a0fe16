namespace BeamDistribution
{
    /// <summary>The fix point a fresh beam takes until the user picks another.</summary>
    public class FixPointDefault
    {
        private FixPointMode mode = FixPointMode.Default;

        public void A(FixPointMode value) => mode = value;

        public FixPointMode Get() => mode;
    }
}
