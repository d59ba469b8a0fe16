using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels: the side the steps are bound from changed.</summary>
    public class FavoriteChangedMessage : IChangeMessage
    {
        private readonly L.SideKind value;

        public FavoriteChangedMessage(L.SideKind value)
        {
            this.value = value;
        }

        public L.SideKind Side() => value;
    }
}
