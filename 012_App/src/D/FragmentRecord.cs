using ModelObjectInfo = Status.SteelSection;

namespace D
{
    /// <summary>
    /// The profile a converted object is built of, with the source fragment's coordinate system name
    /// (written from its callers: new FragmentRecord(profile, null, null, lcsName); the two middle
    /// values no caller gives are kept as given).
    /// </summary>
    public class FragmentRecord : IObjectDescriptorSource
    {
        private readonly ModelObjectInfo profile;
        private readonly object first;
        private readonly object second;
        private readonly string sourceLcsName;

        public FragmentRecord(ModelObjectInfo profile, object first, object second, string sourceLcsName)
        {
            this.profile = profile;
            this.first = first;
            this.second = second;
            this.sourceLcsName = sourceLcsName;
        }

        public ModelObjectInfo GetProfile() => profile;

        /// <summary>The profile (as GetProfile).</summary>
        public ModelObjectInfo Source => profile;

        public string GetSourceLcsName() => sourceLcsName;
    }
}
