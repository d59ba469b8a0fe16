using System;

namespace A
{
    /// <summary>
    /// An object picker's field was clicked (written for the build from 009's pick commands, which then pick into
    /// that side).
    /// </summary>
    public class WindowEventArgs : EventArgs
    {
    }
}
