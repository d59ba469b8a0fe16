// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex
{
    public class RibbonTab
    {
        /// <summary>A new tab is added to the active main window's ribbon.</summary>
        public RibbonTab(string caption, Guid guid, Plugin plugin)
        {
            Caption = caption;
            GUID = guid;
            Plugin = plugin;
            Application.ActiveMainWindow?.RibbonBar.Tabs.Add(this);
        }

        public string Caption { get; }

        public Guid GUID { get; }

        public Plugin Plugin { get; }

        public List<RibbonGroup> Groups { get; } = new List<RibbonGroup>();

        public RibbonGroup AddGroup(string caption)
        {
            var group = new RibbonGroup(caption);
            Groups.Add(group);
            return group;
        }
    }
}
