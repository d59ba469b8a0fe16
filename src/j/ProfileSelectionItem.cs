using H;
using Status;

namespace j
{
    /// <summary>
    /// A profile type as an item of a selection list, identified by the profile's GUID.
    /// </summary>
    public class ProfileSelectionItem : ISelectionItem
    {
        private readonly SteelSection profile;

        public ProfileSelectionItem(SteelSection profile)
        {
            this.profile = profile;
        }

        public string GetId() => profile.Guid.ToString();
    }
}
