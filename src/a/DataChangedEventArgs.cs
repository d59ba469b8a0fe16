using System;

namespace a
{
    /// <summary>
    /// Raised when the objects held by a selection field change.
    /// </summary>
    public class DataChangedEventArgs : EventArgs
    {
    }
}
