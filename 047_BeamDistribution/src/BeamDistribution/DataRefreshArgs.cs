using System;

namespace BeamDistribution
{
    /// <summary>
    /// Raised when the beam profile was chosen again, so the row is recalculated (written for the build from its callers).
    /// </summary>
    internal class DataRefreshArgs : EventArgs
    {
    }
}
