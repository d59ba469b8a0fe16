// Stand-in of the CAD host's API (see README).

namespace TFlex.Dialogs
{
    /// <summary>Raised when a select control's selected item changes.</summary>
    public class SelectControlItemChangedEventArgs : BaseEventArgs
    {
        public SelectControlItemChangedEventArgs(SelectControlItem item)
        {
            Item = item;
        }

        public SelectControlItem Item { get; }

        /// <summary>The index of the selected item, -1 for none.</summary>
        public int SelectedIndex { get; set; } = -1;

        /// <summary>The item now selected.</summary>
        public SelectControlItem SelectedItem => Item;
    }
}
