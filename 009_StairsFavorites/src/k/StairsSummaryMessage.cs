using A;

namespace k
{
    /// <summary>
    /// A flight's summary values: the riser height, then the
    /// tolerance, step size and gradient angle, read as A/a/B/b in that order.
    /// </summary>
    public class StairsSummaryMessage : IChangeMessage
    {
        private readonly double[] values;

        public StairsSummaryMessage(double height, double tolerance, double stepSize, double angle)
        {
            values = new[] { height, tolerance, stepSize, angle };
        }

        public double GetTolerance() => values[1];

        public double GetStepSize() => values[2];

        public double b() => values[3];
    }
}
