using System;

namespace App.FragmentModel
{
    /// <summary>
    /// The conversion step that converts the fragments (bound to FragmentConverter); the document processor runs it as an IConversionHost.
    /// </summary>
    internal interface IFragmentSource : IConversionHost, IDisposable
    {
    }
}
