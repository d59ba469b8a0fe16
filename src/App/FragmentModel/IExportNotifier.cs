using System;

namespace App.FragmentModel
{
    /// <summary>
    /// The conversion step that processes the exported fragments (bound to ExternalImport's FragmentProcessor); the document processor runs it as an IConversionHost.
    /// </summary>
    internal interface IExportNotifier : IConversionHost, IDisposable
    {
    }
}
