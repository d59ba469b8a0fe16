using System;

namespace App.FragmentModel
{
    /// <summary>
    /// The conversion step that runs the fragments' operations (step five; bound to FragmentOperationRunner); the document processor runs it as an IConversionHost.
    /// </summary>
    internal interface FifthStep : IConversionHost, IDisposable
    {
    }
}
