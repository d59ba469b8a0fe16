using ac;
using Geometry;
using Geometry2;
using Shapes;
using Core;
using System;
using System.Diagnostics;

namespace Core
{
    /// <summary>
    /// Представляет записи по выполнению операций разработки
    /// </summary>
    [DebuggerDisplay("{Text}")]
    internal class Diagnostic : DiagnosticBase
    {
        private DiagnosticKind f_level;

        public DiagnosticKind GetKind() { return f_level; }
        
        public void SetKind(DiagnosticKind level) { f_level = level; }


        private string f_text;
        
        public string GetText() { return f_text; }

        public void SetText(string text) { f_text = text; }

        /// <summary>
        /// Holds the detail text, which is either a stack trace or a caller-supplied description.
        /// </summary>
        private string message;


        public string GetDetail() { return message; }

        public void SetDetail(String detail) { message = detail; }

        private System.Exception f_exception = null;

        public System.Exception GetCause() { return f_exception; }

        public void SetCause(System.Exception exception) { f_exception = exception; }


        private readonly Guid f_guid = Guid.NewGuid();

        public Guid GetInstanceId() { return f_guid; }

        public string Describe()
        {
            string level = Enum.GetName(typeof(DiagnosticKind), this.GetKind());
            // The middle format argument only tells whether an exception is attached; the
            // exception text itself is not included.
            return string.Format(ac.Formatter.Y(), level, (this.GetCause() != null ? ac.Formatter.Z() : ac.Formatter.y()), this.GetText());
        }

        private object f_documentNode;

        public object GetPayload() { return this.f_documentNode; }

        public void SetPayload(object documentRecord) { this.f_documentNode = documentRecord; }

        public Diagnostic(object documentRecord)
        {
            this.SetPayload(documentRecord);
        }

        public Diagnostic(object documentRecord, DiagnosticKind level) : this(documentRecord)
        {
            this.SetKind(level);
        }

        public Diagnostic(object documentRecord, DiagnosticKind level, string text) : this(documentRecord, level)
        {
            this.SetText(text);
        }

        /// <summary>
        /// Creates new record object
        /// </summary>        
        /// <param name="documentRecord">The identifier of the record in the document</param>
        /// <param name="level">The importance level of the record in the document development process</param>
        /// <param name="text">The text displayed in the list of entries to explain</param>
        /// <param name="getStackTrace">Specifies whether to add a call stack to the description</param>
        public Diagnostic(object documentRecord, DiagnosticKind level, string text, bool getStackTrace) : this(documentRecord, level, text)
        {
            // Captures the stack at the time the record is created, which is not necessarily where
            // the cause occurred.
            if (getStackTrace)
            {
                this.SetDetail(System.Environment.StackTrace);
            }
        }

        /// <summary>
        /// Creates new record object
        /// </summary>        
        /// <param name="documentRecord">The identifier of the record in the document</param>
        /// <param name="level">The importance level of the record in the document development process</param>
        /// <param name="text">The text displayed in the list of entries to explain</param>
        /// <param name="messageDescription">The full description of the message</param>
        public Diagnostic(object documentRecord, DiagnosticKind level, string text, string messageDescription) : this(documentRecord, level, text)
        {
            this.SetDetail(messageDescription);
        }

        /// <summary>
        /// Creates new record object
        /// </summary>        
        /// <param name="documentRecord">The identifier of the record in the document</param>
        /// <param name="level">The importance level of the record in the document development process</param>
        /// <param name="text">The text displayed in the list of entries to explain</param>
        /// <param name="getStackTrace">Specifies whether to add a call stack to the description</param>
        /// <param name="exception">A description of the exception that occurred</param>
        public Diagnostic(object documentRecord, DiagnosticKind level, string text, bool getStackTrace, System.Exception exception) : this(documentRecord, level, text, getStackTrace)
        {
            this.SetCause(exception);
        }

        /// <summary>
        /// Creates new record object
        /// </summary>        
        /// <param name="documentRecord">The identifier of the record in the document</param>
        /// <param name="level">The importance level of the record in the document development process</param>
        /// <param name="text">The text displayed in the list of entries to explain</param>
        /// <param name="messageDescription">The full description of the message</param>
        /// <param name="exception">A description of the exception that occurred</param>
        public Diagnostic(object documentRecord, DiagnosticKind level, string text, string messageDescription, System.Exception exception) : this(documentRecord, level, text, messageDescription)
        {
            this.SetCause(exception);
        }

        Guid DiagnosticBase.Id() => GetInstanceId();
        DiagnosticKind DiagnosticBase.Kind() => GetKind();
        string DiagnosticBase.Name() => GetText();
        string DiagnosticBase.Description() => GetDetail();
        Exception DiagnosticBase.Error() => GetCause();
        object DiagnosticBase.Tag() => GetPayload();
    }
}
