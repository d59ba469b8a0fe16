// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex
{
    /// <summary>A mouse event of the document view control.</summary>
    public class ControlEventArgs : EventArgs
    {
        /// <summary>The position of the mouse in the control.</summary>
        public int x { get; set; }

        public int y { get; set; }

        /// <summary>Set by a handler to stop the host's own handling of the event.</summary>
        public bool Cancel { get; set; }
    }
}
