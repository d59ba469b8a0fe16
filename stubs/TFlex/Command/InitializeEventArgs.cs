// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Command
{
    public class InitializeEventArgs : CommandEventArgs
    {
        /// <summary>The view the command starts in.</summary>
        public TFlex.Model.View Window { get; set; }
    }
}
