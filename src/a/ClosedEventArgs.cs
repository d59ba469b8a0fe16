using System;

namespace a
{
    /// <summary>
    /// Raised when a selection field is left, so picking into it is over.
    /// </summary>
    public class ClosedEventArgs : EventArgs
    {
    }
}
