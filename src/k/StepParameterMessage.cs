using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels: a flight's step changed.</summary>
    public class StepParameterMessage : IChangeMessage
    {
        private readonly TFlex.Model.Parameter value;

        public StepParameterMessage(TFlex.Model.Parameter value)
        {
            this.value = value;
        }

        public TFlex.Model.Parameter Value() => value;
    }
}
