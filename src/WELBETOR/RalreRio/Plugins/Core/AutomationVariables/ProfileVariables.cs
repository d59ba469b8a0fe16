using RodProfile = Status.SteelSection;

namespace WELBETOR.RalreRio.Plugins.Core.AutomationVariables
{
    /// <summary>
    /// The values of a profile that the preview document's variables take. The profile carries its name and dimensions;
    /// the values it does not carry (area, mass, surface per metre) are the text given for an undefined value.
    /// </summary>
    public class ProfileVariables
    {
        public ProfileVariables(RodProfile profile, string material, object scheme, string undefined)
        {
            Name = profile?.Description?.Name ?? undefined;
            Height = profile?.Dimensions?.Height ?? 0;
            Width = profile?.Dimensions?.Width ?? 0;
            Radius = profile?.Dimensions?.Radius ?? 0;
            TransitionRadius = profile?.Dimensions?.FlangeTransitionRadius ?? 0;
            Area = undefined;
            Mass = undefined;
            UMeter = undefined;
        }

        public string Name { get; }

        public double Height { get; }

        public double Width { get; }

        public double Radius { get; }

        public double TransitionRadius { get; }

        public string Area { get; }

        public string Mass { get; }

        public string UMeter { get; }
    }
}
