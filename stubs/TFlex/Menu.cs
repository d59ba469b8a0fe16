// Stand-in of the CAD host's API (see README).
using System.Collections.Generic;

namespace TFlex
{
    public class Menu
    {
        public Menu()
        {
        }

        private Menu(string caption)
        {
            Caption = caption;
        }

        public string Caption { get; }

        public bool IsPopup { get; private set; }

        /// <summary>Host side: the sub-menus, in order.</summary>
        public List<Menu> SubMenus { get; } = new List<Menu>();

        /// <summary>Host side: the command entries (id, label), in order.</summary>
        public List<KeyValuePair<int, string>> Items { get; } = new List<KeyValuePair<int, string>>();

        public void CreatePopup()
        {
            IsPopup = true;
        }

        public Menu AppendSubMenu(string caption)
        {
            var menu = new Menu(caption);
            menu.CreatePopup();
            SubMenus.Add(menu);
            return menu;
        }

        public void Append(int id, string label, Plugin plugin)
        {
            Items.Add(new KeyValuePair<int, string>(id, label));
        }

        /// <summary>A separator line after the items (kept as an item with id 0 and no label).</summary>
        public void AppendSeparator() => Items.Add(new KeyValuePair<int, string>(0, null));

        public void Insert(int position, int id, string label, Plugin plugin)
        {
            Items.Insert(position, new KeyValuePair<int, string>(id, label));
        }
    }
}
