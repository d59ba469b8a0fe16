namespace J
{
    /// <summary>
    /// The end cuts of a profile part in degrees from a square cut: web at start (I) and end (J), flange at start (G)
    /// and end (i).
    /// </summary>
    public class EndCuts
    {
        public double StartWeb { get; set; }

        public double EndWeb { get; set; }

        public double StartFlange { get; set; }

        public double EndFlange { get; set; }

        public double I() => StartWeb;

        public double J() => EndWeb;

        public double G() => StartFlange;

        public double i() => EndFlange;
    }
}
