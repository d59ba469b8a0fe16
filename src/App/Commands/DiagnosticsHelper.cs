/*
 * Adds diagnostics messages to a T-FLEX document, using the active document when none is passed.
 * The format overloads run string.Format before delegating, and the overloads without a message
 * type report as Error.
 */
using TFlex.Model;

namespace App.Commands
{
    public static class DiagnosticsHelper
    {
        public static void Report(Document document, DiagnosticsMessageType type, string message)
        {
            Document target = document ?? TFlex.Application.ActiveDocument;
            // With no document passed and none active, the message is dropped without any error.
            if (target == null)
                return;

            target.Diagnostics.Add(new DiagnosticsMessage(type, message));
        }

        public static void Report(Document document, DiagnosticsMessageType type, string format, params object[] args)
        {
            string message = string.Format(format, args);
            Report(document, type, message);
        }

        public static void Report(Document document, string message)
        {
            Report(document, DiagnosticsMessageType.Error, message);
        }

        public static void Report(Document document, string format, params object[] args)
        {
            Report(document, DiagnosticsMessageType.Error, format, args);
        }
    }
}
