using System;
using System.Reflection;
using WELBETOR.RalreRio.Beams.Profiles.UI.Controls.BeamsProfileCatalog.Domain;

namespace WELBETOR.RalreRio.Beams.Profiles.UI.Controls.BeamsProfileCatalog.Favorites
{
    /// <summary>
    /// A favourite of the beam profile catalogue: the id of the profile it marks.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class BeamProfileCatalogFavoriteItemPayload
    {
        public Guid ProfileId { get; set; } = Guid.Empty;

        public static BeamProfileCatalogFavoriteItemPayload Create(BeamProfileViewModel profile)
        {
            if (profile?.GetProfile() == null)
                return new BeamProfileCatalogFavoriteItemPayload();
            return new BeamProfileCatalogFavoriteItemPayload { ProfileId = profile.GetProfile().Guid };
        }
    }
}
