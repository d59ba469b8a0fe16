using System;

namespace a
{
    /// <summary>
    /// An object picker's object changed (009's properties panes hand it on).
    /// </summary>
    public class PayloadChangedArgs : EventArgs
    {
    }
}
