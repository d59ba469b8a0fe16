using System;
using System.Collections.Generic;
// Stand-in of the CAD host's API (see README).
namespace TFlex.Model
{
    /// <summary>
    /// A numeric parameter: a plain value, or bound to a variable whose current value it reads.
    /// </summary>
    public class Parameter
    {
        private double value;

        private Variable variable;

        public Parameter(double value)
        {
            this.value = value;
        }

        public Parameter(Variable variable)
        {
            this.variable = variable;
        }

        public double Value
        {
            get => this.variable != null ? this.variable.RealValue : this.value;
            set => this.value = value;
        }

        public int IntValue
        {
            get => (int)this.Value;
            set => this.Value = value;
        }

        public Variable Variable
        {
            get => this.variable;
            set => this.variable = value;
        }

        public static implicit operator Parameter(double value) => new Parameter(value);
        public Parameter()
        {
        }

        public static Parameter Default() => new Parameter(0.0);
    
        public static implicit operator Parameter(Variable variable) => new Parameter(variable);
    }
}
