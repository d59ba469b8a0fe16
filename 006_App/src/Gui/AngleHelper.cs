using System;

namespace Gui
{
    /// <summary>
    /// The angle and size arithmetic 006's railing code calls as Gui.AngleHelper: degrees to radians (a/ToRadians), an
    /// angle brought into [0, 360) (Normalize), and a size that is the linked catalogue profile's width when a profile is
    /// linked, else the value set by hand (a/Resolve(profile, value)). (056's App.Placement.AngleHelper is another class.)
    /// </summary>
    public static class AngleHelper
    {
        public static double ToRadians(double degrees) => degrees * Math.PI / 180.0;

        public static double a(double degrees) => ToRadians(degrees);

        public static double Normalize(double degrees)
        {
            double angle = degrees % 360.0;
            return angle < 0.0 ? angle + 360.0 : angle;
        }

        /// <summary>The width of the linked profile's section, or the value when no profile is linked.</summary>
        public static double Resolve(J.ParameterValue profile, double value)
        {
            Status.SectionDimensions dimensions = profile?.Section?.Dimensions;
            return dimensions != null ? dimensions.Width : value;
        }

        public static double a(J.ParameterValue profile, double value) => Resolve(profile, value);
    }
}
