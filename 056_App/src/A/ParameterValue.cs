using TFlex.Model;

namespace A
{
    /// <summary>
    /// A variable value of a fragment, as AttributeFinder finds it (written from its callers).
    /// </summary>
    public class ParameterValue
    {
        private readonly FragmentVariableValue value;

        public ParameterValue(FragmentVariableValue value)
        {
            this.value = value;
        }

        /// <summary>Gives the variable the parameter: its number, or its link to a variable.</summary>
        public virtual void Set(Parameter parameter)
        {
            value.RealValue = parameter;
        }
    }
}
