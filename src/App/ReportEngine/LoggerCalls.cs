using NLog;

namespace App.ReportEngine
{
    /// <summary>The name under which 044 logs an error with its exception: 002's LogError.</summary>
    internal static class LoggerCalls
    {
        internal static void LogEx(this ILogger logger, string message, System.Exception ex) => Logging.LoggerExtensions.LogError(logger, message, ex);
    }
}
