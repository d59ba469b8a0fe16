using AnchorPlate;
using WELBETOR.RalreRio.Plugins.AnchorPlates.Controls.Favorites;

namespace S
{
    /// <summary>
    /// The railing favourites' way to give a post's anchor plate the values of a saved plate favourite: 004's
    /// ApplyAnchorPlateFavorite (the payload's values copied onto the plate), as the posts' payload calls it when it is
    /// applied back (the reverse of its Update from the plate).
    /// </summary>
    public static class AnchorPlateService
    {
        public static void Update(AnchorPlateData plate, AnchorPlateFavoriteItemPayload payload) => plate.ApplyAnchorPlateFavorite(payload);
    }
}
