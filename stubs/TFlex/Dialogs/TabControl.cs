// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Dialogs
{
    /// <summary>A control of tab pages; it raises SelectedTabChanged when another tab is selected.</summary>
    public class TabControl : BaseControl
    {
        private Tab selectedTab;

        public TabControl()
        {
        }

        public TabControl(string name) : base(name)
        {
        }

        public Collection<Tab> Tabs { get; } = new Collection<Tab>();

        public event EventHandler<TabControlSelectedTabChangedEventArgs> SelectedTabChanged;

        /// <summary>The selected tab; the first one until another is selected.</summary>
        public Tab SelectedTab
        {
            get => selectedTab != null && Tabs.Contains(selectedTab) ? selectedTab : Tabs.Count > 0 ? Tabs[0] : null;
            set
            {
                if (value == null || !Tabs.Contains(value) || value == SelectedTab)
                    return;
                selectedTab = value;
                SelectedTabChanged?.Invoke(this, new TabControlSelectedTabChangedEventArgs(value));
            }
        }
    }
}
