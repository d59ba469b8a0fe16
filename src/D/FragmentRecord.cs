using ModelObjectInfo = Status.SteelSection;

namespace D
{
    /// <summary>
    /// The profile a converted object is built of, with the source fragment's coordinate system name
    /// (made as new FragmentRecord(profile, null, null, lcsName); the two middle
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

        public ModelObjectInfo Info() => profile;

        public double FirstValue() => profile.Dimensions.Height;
        public double SecondValue() => profile.Dimensions.Width;
        public double ThirdValue() => profile.Dimensions.BarWidth;
        public double FourthValue() => profile.Dimensions.FlangeThickness;
        public double FifthValue() => profile.Dimensions.FlangeTransitionRadius;
        public double SixthValue() => profile.Dimensions.FlangeRadius;
        public double SeventhValue() => profile.Dimensions.FlangeGradient;
        public double EighthValue() => profile.Dimensions.Radius;
    }
}
