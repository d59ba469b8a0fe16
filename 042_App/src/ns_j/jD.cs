using H;
using Status;

namespace j
{
    /// <summary>
    /// A profile type as an item of a selection list, identified by the profile's GUID.
    /// </summary>
    public class jD : ISelectionItem
    {
        private readonly SteelSection profile;

        public jD(SteelSection profile)
        {
            this.profile = profile;
        }

        public string GetId() => profile.Guid.ToString();
    }
}
