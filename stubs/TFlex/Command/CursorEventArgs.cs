// Stand-in of the CAD host's API (see README).
using System;
using TFlex.Model;

namespace TFlex.Command
{
    /// <summary>A cursor event of a command: the object under the cursor and whether the command handled it (the
    /// base of the key events the host sends on a click or key press).</summary>
    public class CursorEventArgs : CommandEventArgs
    {
        public ModelObject SelectedObject { get; set; }

        public bool Handled { get; set; }
    }
}
