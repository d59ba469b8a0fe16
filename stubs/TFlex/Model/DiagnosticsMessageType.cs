// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Model
{
    public enum DiagnosticsMessageType
    {
        Error,
        Warning,
        Information,
        Success,
        /// <summary>The same kinds under the upper-case names some callers use.</summary>
        ERROR = Error,
        INFORMATION = Information,
    }
}
