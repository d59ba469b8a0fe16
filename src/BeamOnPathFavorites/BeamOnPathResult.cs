namespace BeamOnPathFavorites
{
    /// <summary>A beam on a path just made.</summary>
    public class BeamOnPathResult
    {
        private readonly BeamOnPath beam;

        public BeamOnPathResult(BeamOnPath beam)
        {
            this.beam = beam;
        }

        public BeamOnPath GetBeam() => beam;
    }
}
