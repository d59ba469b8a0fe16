using System;
using Logging;
using NLog;

namespace c
{
    /// <summary>
    /// Logs an error with its exception, under the names the parts call it by (A, Log, LogError,
    /// LogException): each is 002's LoggerExtensions.LogError.
    /// </summary>
    public static class ErrorLogger
    {
        public static void A(ILogger logger, string message, Exception exception) => logger.LogError(message, exception);

        public static void Log(ILogger logger, string message, Exception exception) => logger.LogError(message, exception);

        public static void LogError(ILogger logger, string message, Exception exception) => logger.LogError(message, exception);

        public static void LogException(ILogger logger, string message, Exception exception) => logger.LogError(message, exception);
    }
}
