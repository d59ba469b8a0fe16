using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels: a flight's step size changed.</summary>
    public class ItemSelectedEvent : IChangeMessage
    {
        private readonly TFlex.Model.Parameter value;

        public ItemSelectedEvent(TFlex.Model.Parameter value)
        {
            this.value = value;
        }

        public TFlex.Model.Parameter Value() => value;

        public TFlex.Model.Parameter A() => value;
    }
}
