namespace Kernel
{
    /// <summary>
    /// g.Logger under the other namespace the rod-connection files name it in.
    /// </summary>
    public static class Logger
    {
        public static void A(string message) => g.Logger.A(message);

        public static void Information(string message) => g.Logger.Information(message);

        public static void Write(string message) => g.Logger.Write(message);

        public static void Log(string message) => g.Logger.Log(message);

        public static double DegreesToRadians(double degrees) => g.Logger.DegreesToRadians(degrees);

        public static double A(double degrees) => g.Logger.A(degrees);
    }
}
