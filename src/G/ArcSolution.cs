namespace G
{
    /// <summary>
    /// Where an end plane lies from a profile section at the end of an arc (049's
    /// arc bend sets its fragment's end offsets from it): the plane's point offset in the section's up and side
    /// directions, less the profile's anchor, and the plane's normal in the section's frame.
    /// </summary>
    public class ArcSolution
    {
        private readonly double up;
        private readonly double side;
        private readonly SolutionAxis normal;

        public ArcSolution(double up, double side, SolutionAxis normal)
        {
            this.up = up;
            this.side = side;
            this.normal = normal;
        }

        public double GetUpOffset() => up;

        public double GetSideOffset() => side;

        public SolutionAxis GetNormal() => normal;
    }
}
