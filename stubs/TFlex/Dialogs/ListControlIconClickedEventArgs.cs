// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Dialogs
{
    /// <summary>An icon of a list was clicked: its column.</summary>
    public class ListControlIconClickedEventArgs : EventArgs
    {
        public ListControlIconClickedEventArgs(int columnIndex)
        {
            ColumnIndex = columnIndex;
        }

        public int ColumnIndex { get; }
    }
}
