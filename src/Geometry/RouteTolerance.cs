/*
 * Holds process-wide mutable settings read by the geometry code: the distance Tolerance,
 * Precision, Epsilon, AngleTolerance, Scale and Verbose, plus the logger and formatter used by
 * Log. The static constructor supplies defaults, and any value a caller sets replaces the default
 * for every user.
 */
using Core;

namespace Geometry
{
    public static class RouteTolerance
    {
        private static double tolerance;
        private static int precision;
        private static double epsilon;
        private static double angleTolerance;
        private static double scale;
        private static bool verbose;
        private static IProgressLogger logger;
        private static FormatterBase formatter;

        public static double Tolerance { get => tolerance; set => tolerance = value; }
        public static int Precision { get => precision; set => precision = value; }
        public static double Epsilon { get => epsilon; set => epsilon = value; }
        public static double AngleTolerance { get => angleTolerance; set => angleTolerance = value; }
        public static double Scale { get => scale; set => scale = value; }
        public static bool Verbose { get => verbose; set => verbose = value; }
        /// <summary>
        /// The getter is internal, so outside code can assign a logger but cannot read it back.
        /// </summary>
        public static IProgressLogger Logger { internal get => logger; set => logger = value; }
        public static FormatterBase Formatter { get => formatter; set => formatter = value; }

        public static void Log(string message)
        {
            Logger?.LogMessage(message);
        }

        /// <summary>
        /// Formats through Formatter when one is set and uses ToString otherwise; nothing happens
        /// when Logger is null. A null value with no Formatter throws from ToString.
        /// </summary>
        public static void Log(object value)
        {
            Logger?.LogMessage(Formatter != null ? Formatter.Format(value) : value.ToString());
        }

        static RouteTolerance()
        {
            // Инициализируем толеранс
            RouteTolerance.Tolerance = 0.001;

            // Инициализируем десятичны разряд
            RouteTolerance.Precision = 4;

            // Инициализируем углы
            RouteTolerance.Epsilon = 0.001;
            RouteTolerance.AngleTolerance = 0.001;
            // Scale holds 0.1 degree expressed in radians, about 0.001745.
            RouteTolerance.Scale = AngleExtensions.ToRadians(0.1);

            RouteTolerance.Verbose = true;

            Logger = new NullLogger();
            Formatter = new ShapeFormatter();
        }
    }
}
