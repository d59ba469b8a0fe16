using App.Config;

namespace B
{
    /// <summary>
    /// Angles between radians and degrees (written for the build from its callers: the platform layout writes its
    /// calculated angles, in radians, into degree variables with a(); the fragment reader takes a degree variable back as
    /// radians with Convert(); they are 056's AngleMath).
    /// </summary>
    public static class AngleConverter
    {
        public static double ToDegrees(double radians) => AngleMath.ToDegrees(radians);

        public static double ToRadians(double degrees) => AngleMath.ToRadians(degrees);

        public static double a(double radians) => ToDegrees(radians);

        public static double Convert(double degrees) => ToRadians(degrees);
    }
}
