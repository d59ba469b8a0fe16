/*
 * Keeps a list of button states for each name and index pair, and merges selection filters into
 * that list. One static list holds every mapping made through GetOrCreate, and FindByName returns
 * the mappings stored under a name at any index. Apply updates the first button that corresponds
 * to a filter, by object type or by label, and otherwise appends the filter's own state.
 */
using App.Resources;
using App.Selection;
using System.Collections.Generic;

namespace App.Commands
{
    public class FilterMapping
    {
        private int index;
        private string name = StringTable.GetString31();
        private readonly List<ObjectDescriptor> buttons = new List<ObjectDescriptor>();

        /// <summary>
        /// Shared by all callers, and entries are only ever added, so a mapping stays reachable for
        /// the life of the process once it is created.
        /// </summary>
        private static readonly List<FilterMapping> Mappings = new List<FilterMapping>();

        internal FilterMapping()
        {
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public ObjectDescriptor[] Buttons
        {
            get { return buttons.ToArray(); }
            set
            {
                buttons.Clear();
                buttons.AddRange(value);
            }
        }

        public void Apply(SelectionFilter filter)
        {
            bool found = false;
            // The loop stops at the first matching button, so when several buttons match a filter
            // only the earliest is updated. Example: with buttons [A, B] where B has the filter's
            // type, B.IsActive takes the filter's IsActive. If neither matches, the filter's
            // CreateState result becomes a third button.
            for (int i = 0; i < buttons.Count; i++)
            {
                ObjectDescriptor button = buttons[i];
                if (filter.IsFor(button.ObjectType))
                {
                    button.IsActive = filter.IsActive;
                    buttons[i] = button;
                    found = true;
                }
                else if (!string.IsNullOrEmpty(button.Label) && filter.MatchesName(button.Label))
                {
                    button.IsActive = filter.IsActive;
                    buttons[i] = button;
                    found = true;
                }
                if (found)
                    break;
            }
            if (found)
                return;
            buttons.Add(filter.CreateState());
        }

        public static FilterMapping GetOrCreate(string name, int index)
        {
            FilterMapping mapping = Mappings.Find(item => item.name == name && item.index == index);
            if (mapping == null)
            {
                mapping = new FilterMapping();
                mapping.name = name;
                mapping.index = index;
                Mappings.Add(mapping);
            }
            return mapping;
        }

        public static FilterMapping[] FindByName(string name)
        {
            return Mappings.FindAll(item => item.name == name).ToArray();
        }
    }
}
