using System;
using System.Collections.Generic;
using TFlex.Model;

namespace App.FragmentModel
{
    /// <summary>
    /// Disposable; wrap in using so the host is released after Run.
    /// </summary>
    internal interface IConversionHost : IDisposable
    {
        IEnumerable<DiagnosticsMessage> Messages();

        ConverterOptions Context();

        ConversionOutcome Run(Document document);
    }
}
