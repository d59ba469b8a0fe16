namespace Kernel
{
    /// <summary>
    /// g.Logger under the other namespace the rod-connection files name it in.
    /// </summary>
    public static class Logger
    {
        public static void A(string message) => g.Logger.A(message);

        public static void Information(string message) => g.Logger.Information(message);

        public static double DegreesToRadians(double degrees) => g.Logger.DegreesToRadians(degrees);

        public static double A(double degrees) => g.Logger.A(degrees);
    }
}
