using Status;

namespace Domain2
{
    /// <summary>
    /// A profile picked in the catalogue window with its material (the
    /// window's result handed to the selector, and the preview's eight size rows, in the order a profile drawing's
    /// close writes its sizes back in 043: width, height, web, flange thickness, radius, flange gradient, transition
    /// radius, flange radius).
    /// </summary>
    public class ProfileDataSet : ProfileSelectionModel
    {
        /// <summary>The format is the text the callers show the values with (a hidden string): the values are kept as numbers.</summary>
        public ProfileDataSet(SteelSection profile, string material, double? density, string format) : base(profile, material, density)
        {
        }

        private SectionDimensions Dimensions => Profile?.Dimensions;

        public double d() => Dimensions?.Width ?? 0;

        public double D() => Dimensions?.Height ?? 0;

        public double G() => Dimensions?.BarWidth ?? 0;

        public double E() => Dimensions?.FlangeThickness ?? 0;

        public double e() => Dimensions?.Radius ?? 0;

        public double g() => Dimensions?.FlangeGradient ?? 0;

        public double F() => Dimensions?.FlangeTransitionRadius ?? 0;

        public double f() => Dimensions?.FlangeRadius ?? 0;
    }
}
