// Stand-in of the CAD host's API (see README): the host's log, kept in memory and echoed to the console.
using System;
using System.Collections.Generic;

namespace TFlex
{
    public static class Log
    {
        public enum Severity { Info, Warning, Error, System, Debug, FatalError, ERROR = Error, WARNING = Warning }

        public static List<string> Lines { get; } = new List<string>();

        public static void ForceWrite(Severity severity, string format, params object[] args)
        {
            string line = severity + ": " + (args == null || args.Length == 0 ? format : string.Format(format, args));
            Lines.Add(line);
            Console.Error.WriteLine(line);
        }

        public static void Write(Severity severity, string text)
        {
            ForceWrite(severity, "{0}", text);
        }

        public static void Error(string text) => Write(Severity.Error, text);
    }
}
