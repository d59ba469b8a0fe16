using NLog;

namespace c
{
    /// <summary>Logs an error with its exception (A), through 002's LogError.</summary>
    internal static class ErrorLogger
    {
        internal static void A(ILogger logger, string message, System.Exception ex) => Logging.LoggerExtensions.LogError(logger, message, ex);
    }
}
