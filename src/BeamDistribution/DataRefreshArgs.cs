using System;

namespace BeamDistribution
{
    /// <summary>
    /// Raised when the beam profile was chosen again, so the row is recalculated.
    /// </summary>
    internal class DataRefreshArgs : EventArgs
    {
    }
}
