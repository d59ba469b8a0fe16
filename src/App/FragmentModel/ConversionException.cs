namespace App.FragmentModel
{
    using System;
    using TFlex.Model;

    /// <summary>
    /// Ошибка импорта - содержит <see cref="Exception"/> и <see cref="DiagnosticsMessage"/>
    /// </summary>
    class ConversionException : Exception
    {
        readonly DiagnosticsMessage c_message;

        public DiagnosticsMessage Diagnostics() { return c_message; }

        /// <summary>
        /// The same message under the names the converter's steps read it by.
        /// </summary>
        public DiagnosticsMessage GetDiagnosticsMessage() { return c_message; }

        public DiagnosticsMessage GetDiagnostic() { return c_message; }

        public DiagnosticsMessage Diagnostic => c_message;

        /// <summary>
        /// name becomes the exception message. msg is kept as given and returned by Diagnostics().
        /// </summary>
        public ConversionException(string name, Exception ex, DiagnosticsMessage msg)
                             : base(name, ex)
        {
            c_message = msg;
        }
    }
}
