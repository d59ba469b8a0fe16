using A;

namespace k
{
    /// <summary>
    /// The primary stringer's profile changed (Favorite() is the
    /// stringer's catalogue profile).
    /// </summary>
    public class PrimaryFlightMessage : IChangeMessage
    {
        private readonly global::Stairs.Catalog.Dimension favorite;

        public PrimaryFlightMessage(global::Stairs.Catalog.Dimension favorite)
        {
            this.favorite = favorite;
        }

        public global::Stairs.Catalog.Dimension Favorite() => favorite;
    }
}
