using System;

namespace App.FragmentModel
{
    /// <summary>
    /// The conversion step that fixes the LCS of the fragments (step four; bound to FragmentLcsFixer); the document processor runs it as an IConversionHost.
    /// </summary>
    internal interface FourthStep : IConversionHost, IDisposable
    {
    }
}
