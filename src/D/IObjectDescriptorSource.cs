using ModelObjectInfo = Status.SteelSection;

namespace D
{
    /// <summary>
    /// What a converted object is built from (its callers hand a FragmentRecord
    /// to the operation builders): the profile and the name of the coordinate system of its source
    /// fragment.
    /// </summary>
    public interface IObjectDescriptorSource
    {
        ModelObjectInfo GetProfile();

        /// <summary>The profile (as GetProfile).</summary>
        ModelObjectInfo Info();

        /// <summary>The profile's dimensions in the order of 022's SectionDimensions constructor: height, width, bar width, flange thickness, flange transition radius, flange radius, flange gradient, radius.</summary>
        double FirstValue();
        double SecondValue();
        double ThirdValue();
        double FourthValue();
        double FifthValue();
        double SixthValue();
        double SeventhValue();
        double EighthValue();
    }
}
