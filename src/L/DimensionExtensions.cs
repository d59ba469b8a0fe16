using TFlex.Model;
using Dimension = global::Stairs.Catalog.Dimension;

namespace L
{
    /// <summary>
    /// A stringer's catalogue profile as 009's flights page shows it: its
    /// catalogue entry (Source), its height as the value shown, whole or not.
    /// </summary>
    internal static class DimensionExtensions
    {
        public static a.SectionRecord Source(this Dimension profile) => profile.Profile;

        public static Parameter ValueParameter(this Dimension profile) => new Parameter(profile.Height);

        public static Parameter IntegerParameter(this Dimension profile) => new Parameter(System.Math.Round(profile.Height));
    }

    /// <summary>
    /// The kind of a profile whose value is a whole number: no catalogue
    /// shape is one, so its value is shown as it is.
    /// </summary>
    internal static class ParameterKind
    {
        public const a.SectionShape Integer = (a.SectionShape)(-1);
    }
}
