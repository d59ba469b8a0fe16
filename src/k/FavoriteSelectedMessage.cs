using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels: the dialog's level was chosen.</summary>
    public class FavoriteSelectedMessage : IChangeMessage
    {
        private readonly L.AccessLevel value;

        public FavoriteSelectedMessage(L.AccessLevel value)
        {
            this.value = value;
        }

        public L.AccessLevel Level() => value;
    }
}
