using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels: a flag of the preset changed (its new value).</summary>
    public class FlagChangedMessage : IChangeMessage
    {
        private readonly bool value;

        public FlagChangedMessage(bool value)
        {
            this.value = value;
        }

        public bool Value() => value;

        public bool A() => value;
    }
}
