using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels: a flight's value changed.</summary>
    public class ParameterValueMessage : IChangeMessage
    {
        private readonly TFlex.Model.Parameter value;

        public ParameterValueMessage(TFlex.Model.Parameter value)
        {
            this.value = value;
        }

        public TFlex.Model.Parameter Value() => value;
    }
}
