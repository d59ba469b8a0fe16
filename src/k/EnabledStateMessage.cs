using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels: a flight's values were switched on or off (its new state).</summary>
    public class EnabledStateMessage : IChangeMessage
    {
        private readonly bool value;

        public EnabledStateMessage(bool value)
        {
            this.value = value;
        }

        public bool A() => value;

        public bool IsEnabled() => value;
    }
}
