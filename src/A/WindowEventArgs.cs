using System;

namespace A
{
    /// <summary>
    /// An object picker's field was clicked (009's pick commands then pick into
    /// that side).
    /// </summary>
    public class WindowEventArgs : EventArgs
    {
    }
}
