using System;
using NLog;

namespace c
{
    /// <summary>
    /// 006's logger call that logs an error "with a report": the error is logged (002's LoggerExtensions).
    /// </summary>
    internal static class ReportLoggerExtensions
    {
        public static void ErrorWithSendReport(this ILogger logger, string message, Exception ex)
        {
            Logging.LoggerExtensions.LogError(logger, message, ex);
        }
    }
}
