using System;

namespace a
{
    /// <summary>
    /// An object picker's object changed (written for the build from 009's properties panes, which hand it on).
    /// </summary>
    public class PayloadChangedArgs : EventArgs
    {
    }
}
