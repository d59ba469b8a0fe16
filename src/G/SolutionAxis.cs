namespace G
{
    /// <summary>A plane's normal in a profile section's frame (049's arc bend flips its offsets by the signs of its parts).</summary>
    public class SolutionAxis
    {
        private readonly double up;
        private readonly double side;

        public SolutionAxis(double up, double side)
        {
            this.up = up;
            this.side = side;
        }

        /// <summary>The part along the section's up direction.</summary>
        public double GetUp() => up;

        /// <summary>The part along the section's side direction.</summary>
        public double GetSide() => side;
    }
}
