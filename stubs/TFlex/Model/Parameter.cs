// Stand-in of the CAD host's API (see README).
namespace TFlex.Model
{
    /// <summary>A value of a model object; it keeps the value set on it.</summary>
    public class Parameter
    {
        public Parameter(double value)
        {
            Value = value;
        }

        public double Value { get; set; }

        public static implicit operator Parameter(double value) => new Parameter(value);
    }
}
