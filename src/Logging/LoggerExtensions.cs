using System;
using NLog;

namespace Logging
{
    public static class LoggerExtensions
    {
        public static void LogError(this ILogger logger, string message, Exception ex = null)
        {            
            // NLog's overload takes the exception first, so the arguments are swapped here. A null
            // ex still logs the message.
            logger.Error(ex, message);
        }

        /// <summary>The same, under the name 006's callers use (cm.A(logger, message, ex)).</summary>
        public static void A(ILogger logger, string message, Exception ex)
        {
            LogError(logger, message, ex);
        }
    }
}
