using System;

namespace App.FragmentModel
{
    /// <summary>
    /// The conversion step that places the fragments (bound to FragmentPlacer); the document processor runs it as an IConversionHost.
    /// </summary>
    internal interface IPlacementHandler : IConversionHost, IDisposable
    {
    }
}
