using A;

namespace k
{
    /// <summary>
    /// The secondary stringer's profile changed (Favorite() is the
    /// stringer's catalogue profile).
    /// </summary>
    public class SecondaryFlightMessage : IChangeMessage
    {
        private readonly global::Stairs.Catalog.Dimension favorite;

        public SecondaryFlightMessage(global::Stairs.Catalog.Dimension favorite)
        {
            this.favorite = favorite;
        }

        public global::Stairs.Catalog.Dimension Favorite() => favorite;
    }
}
