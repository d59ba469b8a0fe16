// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Command
{
    /// <summary>Arguments of a command event: the document it happens in.</summary>
    public class CommandEventArgs : EventArgs
    {
        public TFlex.Model.Document Document { get; set; }
    }
}
