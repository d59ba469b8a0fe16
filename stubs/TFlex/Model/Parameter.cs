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

namespace TFlex.Model
{
    /// <summary>A numeric value, possibly linked to a variable.</summary>
    public class Parameter
    {
        public Parameter()
        {
        }

        public Parameter(double value)
        {
            Value = value;
        }

        public Parameter(Variable variable)
        {
            this.variable = variable;
        }

        public double Value => this.variable != null ? this.variable.RealValue : this.value;

        public int IntValue => (int)this.Value;

        public Variable Variable => this.variable;
            Variable = variable;
            if (variable != null && variable.IsReal)
                Value = variable.RealValue;
        }

        public static Parameter Default() => new Parameter(0.0);

        public double Value { get; set; }

        public int IntValue
        {
            get => (int)Value;
            set => Value = value;
        }

        public Variable Variable { get; set; }

        public static implicit operator Parameter(double value) => new Parameter(value);
using System;
using System.Collections.Generic;

namespace TFlex.Model
{
    public class Parameter
    {
    }
}
