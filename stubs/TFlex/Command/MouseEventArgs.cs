// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Command
{
    public class MouseEventArgs : EventArgs
    {
    }
}
