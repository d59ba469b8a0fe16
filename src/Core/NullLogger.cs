/*
 * Implements IProgressLogger with methods that produce no output, so callers can log
 * unconditionally; RouteTolerance installs it as the default logger.
 */
using Geometry;
using System;

namespace Core
{
    public class NullLogger : IProgressLogger
    {
        public void LogError(Exception error)
        {
            string exMessage = error.Message;
            if (error.InnerException != null)
            {
                exMessage += Environment.NewLine + error.InnerException.Message;
            }
        }

        public void LogMessage(string error)
        {
        }
    }
}
