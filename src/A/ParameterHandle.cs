using TFlex.Model;
using TFlex.Model.Model3D;

namespace A
{
    /// <summary>
    /// A handle on one variable of a fragment: its value read as a parameter (GetValue()) and written back
    /// (SetValue()). A name the fragment does not have reads 0 and takes no value.
    /// </summary>
    public class ParameterHandle
    {
        private readonly FragmentVariableValue variable;

        public ParameterHandle(Fragment3D fragment, string name, bool forChange)
        {
            Fragment = fragment;
            Name = name;
            variable = fragment?.GetVariableValue(name, forChange);
        }

        public Fragment3D Fragment { get; }

        public string Name { get; }

        /// <summary>The variable's value.</summary>
        public Parameter GetValue() => variable != null && variable.IsReal ? variable.RealValue : new Parameter(0.0);

        /// <summary>Gives the variable the value.</summary>
        public void SetValue(Parameter value)
        {
            if (variable != null && variable.IsReal && value != null)
                variable.RealValue = value;
        }

        public void SetValue(double value) => SetValue(new Parameter(value));
    }
}
