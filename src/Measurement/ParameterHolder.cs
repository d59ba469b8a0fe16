/*
 * Wraps one model Parameter, which is set by the constructor and read through the property.
 */
using TFlex.Model;

namespace Measurement
{
    public class ParameterHolder
    {
        public ParameterHolder(Parameter parameter)
        {
            Parameter = parameter;
        }

        public Parameter Parameter { get; private set; }
    }
}
