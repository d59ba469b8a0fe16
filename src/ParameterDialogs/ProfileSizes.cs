using J;

namespace ParameterDialogs
{
    /// <summary>
    /// The sizes the fragment builder (FragmentBuilder, which names this class AngleHelper)
    /// writes for a rail made of a catalogue profile: its inner size is the one Gui.AngleHelper resolves (the linked
    /// profile's section width, else the size set by hand: what the connector builder writes under the same key 119),
    /// its outer size the section's height (else the size set by hand).
    /// </summary>
    public static class ProfileSizes
    {
        public static double GetInnerSize(ParameterValue profile, double size) => Gui.AngleHelper.Resolve(profile, size);

        public static double GetOuterSize(ParameterValue profile, double size)
        {
            global::Status.SectionDimensions dimensions = profile?.Section?.Dimensions;
            return dimensions != null ? dimensions.Height : size;
        }
    }
}
