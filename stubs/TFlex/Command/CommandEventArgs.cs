// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Command
{
    /// <summary>An event of a command in a document.</summary>
    public class CommandEventArgs : EventArgs
    {
        public TFlex.Model.Document Document { get; set; }
    }
}
