/*
 * Writes progress messages and errors to standard output; an error prints its own message and,
 * when one is present, its direct inner exception's message on the next line.
 */
using Geometry;
using System;

namespace Core
{
    public class ConsoleLogger : IProgressLogger
    {
        public void LogError(Exception error)
        {
            string exMessage = error.Message;
            if(error.InnerException != null)
            {
                exMessage += Environment.NewLine + error.InnerException.Message;
            }
            Console.WriteLine(exMessage);
        }

        public void LogMessage(string error)
        {
            Console.WriteLine(error);
        }
    }
}
