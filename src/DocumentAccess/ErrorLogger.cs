using System;
using NLog;

namespace DocumentAccess
{
    /// <summary>033's error log line: 002's LoggerExtensions.LogError.</summary>
    internal static class ErrorLogger
    {
        public static void Log(ILogger logger, string text, Exception exception) => Logging.LoggerExtensions.LogError(logger, text, exception);
    }
}
