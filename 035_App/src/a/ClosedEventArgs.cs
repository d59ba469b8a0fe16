using System;

namespace a
{
    /// <summary>
    /// Raised when a selection field is left, so picking into it is over (written for the build from its callers).
    /// </summary>
    public class ClosedEventArgs : EventArgs
    {
    }
}
