// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Dialogs
{
    /// <summary>Arguments of a dialog control event.</summary>
    public class BaseEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }
}
