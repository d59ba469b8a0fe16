using System;
using System.Collections.Generic;
using TFlex.Model;

namespace App.FragmentModel
{
    /// <summary>
    /// Disposable; wrap in using so the host is released after Import.
    /// </summary>
    internal interface IConversionHost : IDisposable
    {
        IEnumerable<DiagnosticsMessage> Messages { get; }

        ConverterOptions Options { get; }

        ConversionOutcome Import(Document document);
    }
}
