using A;

namespace k
{
    /// <summary>
    /// A flight's summary values: the riser height, then the
    /// tolerance, step size and gradient angle; the last three read as GetTolerance, GetStepSize and GetGradientAngle.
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

        public double GetGradientAngle() => values[3];
    }
}
