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
    }
}
