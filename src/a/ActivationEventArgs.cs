using System;

namespace a
{
    /// <summary>A railing dialog's object list got the focus (its objects are picked next).</summary>
    public class ActivationEventArgs : EventArgs
    {
    }
}
