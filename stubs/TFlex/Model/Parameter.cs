// Stand-in of the CAD host's API (see README).
namespace TFlex.Model
{
    /// <summary>
    /// A numeric parameter: a plain value, or bound to a variable whose current value it reads.
    /// </summary>
    public class Parameter
    {
        private readonly double value;

        private readonly Variable variable;

        public Parameter(double value)
        {
            this.value = value;
        }

        public Parameter(Variable variable)
        {
            this.variable = variable;
        }

        public double Value => this.variable != null ? this.variable.RealValue : this.value;

        public int IntValue => (int)this.Value;

        public Variable Variable => this.variable;

        public static implicit operator Parameter(double value) => new Parameter(value);
    }
}
