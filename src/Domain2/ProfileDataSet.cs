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

        public double GetWidth() => Dimensions?.Width ?? 0;

        public double GetHeight() => Dimensions?.Height ?? 0;

        public double GetBarWidth() => Dimensions?.BarWidth ?? 0;

        public double GetFlangeThickness() => Dimensions?.FlangeThickness ?? 0;

        public double GetRadius() => Dimensions?.Radius ?? 0;

        public double GetFlangeGradient() => Dimensions?.FlangeGradient ?? 0;

        public double GetFlangeTransitionRadius() => Dimensions?.FlangeTransitionRadius ?? 0;

        public double GetFlangeRadius() => Dimensions?.FlangeRadius ?? 0;
    }
}
