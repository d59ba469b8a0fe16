// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Dialogs
{
    /// <summary>The selected row of a list changed.</summary>
    public class ListControlSelectionChangedEventArgs : EventArgs
    {
    }
}
