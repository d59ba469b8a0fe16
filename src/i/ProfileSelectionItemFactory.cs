using H;
using j;
using Status;

namespace i
{
    /// <summary>
    /// Makes the selection list item of a profile type; no item for null.
    /// </summary>
    public class ProfileSelectionItemFactory : ISelectionItemFactory<SteelSection, ProfileSelectionItem>
    {
        public ProfileSelectionItem Create(SteelSection value) => value == null ? null : new ProfileSelectionItem(value);
    }
}
