using System;

namespace A.Connections
{
    /// <summary>Raised when a rod-connection selection list gets the focus (024's FocusedEventArgs).</summary>
    public class ChangeEventArgs : EventArgs
    {
    }
}
