using TFlex.Model;

namespace D
{
    /// <summary>A length kept in a favourite (written for the build from its caller, 038's straight-beam favourite): its value, and the parameter of that value.</summary>
    public class Dimension
    {
        public Dimension()
        {
        }

        public Dimension(double value)
        {
            Value = value;
        }

        public double Value { get; set; }

        public static explicit operator Parameter(Dimension dimension) => new Parameter(dimension?.Value ?? 0.0);
    }
}
