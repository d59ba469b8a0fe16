namespace b
{
    /// <summary>A cut on a bar: where it is along the bar and its angle (radians from the optimiser, degrees once the results are rounded).</summary>
    public class CutAngle
    {
        public double Position { get; set; }

        public double Angle { get; set; }

        public double A() => Position;

        public void A(double position) => Position = position;

        public double a() => Angle;

        public void a(double angle) => Angle = angle;
    }
}
