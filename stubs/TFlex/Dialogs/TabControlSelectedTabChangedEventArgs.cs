// Stand-in of the CAD host's API (see README).

namespace TFlex.Dialogs
{
    /// <summary>Raised when a tab control's selected tab changes.</summary>
    public class TabControlSelectedTabChangedEventArgs : BaseEventArgs
    {
        public TabControlSelectedTabChangedEventArgs(Tab selectedTab)
        {
            SelectedTab = selectedTab;
        }

        public Tab SelectedTab { get; }
    }
}
