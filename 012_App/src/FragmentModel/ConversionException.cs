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
        /// name becomes the exception message. msg is kept as given and returned by Diagnostics().
        /// </summary>
        public ConversionException(string name, Exception ex, DiagnosticsMessage msg)
                             : base(name, ex)
        {
            c_message = msg;
        }
    }
}
