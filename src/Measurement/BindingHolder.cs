/*
 * Wraps one ParameterBinding so it can be passed around as a single object; only the constructor
 * sets it.
 */
namespace Measurement
{
    public class BindingHolder
    {
        public E.SpacingModel.ParameterBinding Binding { get; private set; }

        public BindingHolder(E.SpacingModel.ParameterBinding binding)
        {
            Binding = binding;
        }
    }
}
