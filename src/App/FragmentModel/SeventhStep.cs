using System;

namespace App.FragmentModel
{
    /// <summary>
    /// The conversion step that imports the fragments (step seven; bound to FragmentImporter); the document processor runs it as an IConversionHost.
    /// </summary>
    internal interface SeventhStep : IConversionHost, IDisposable
    {
    }
}
