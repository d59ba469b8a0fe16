// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex
{
    public class MainWindow
    {
        public enum InsertMenuPosition { AfterTools }

        public RibbonBar RibbonBar { get; } = new RibbonBar();

        /// <summary>Host side: the plug-in sub-menus inserted into the main menu, by caption.</summary>
        public Dictionary<string, Menu> PluginMenus { get; } = new Dictionary<string, Menu>();

        public void InsertPluginSubMenu(string caption, Menu menu, InsertMenuPosition position, Plugin plugin)
        {
            PluginMenus[caption] = menu;
        }

        public StatusBar StatusBar { get; } = new StatusBar();

        /// <summary>Host side: whether the wait cursor shows.</summary>
        public bool WaitCursor { get; private set; }

        public void StartWaitCursor()
        {
            WaitCursor = true;
        }

        public void EndWaitCursor()
        {
            WaitCursor = false;
        }
    }
}
