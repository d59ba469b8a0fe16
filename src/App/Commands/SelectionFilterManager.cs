/*
 * Keeps per-slot sets of selection filters for one named manager, plus a list of saved filter
 * mappings that restore and capture their on/off state. ApplyFilter and ApplyNamedFilter build a
 * filter, set its tooltip and default state, then let a stored mapping for this manager name and
 * slot override that state before registering it. SetFilters loads saved mappings, and SyncFilters
 * writes the current filter states back into them. The Handle methods forward clicks, selection,
 * keys and command subscription to the slot's set, creating the set on first use, so SetFilters
 * has to run before filters are applied for stored state to take effect.
 */
using System.Collections.Generic;
using App.Resources;
using App.Selection;
using e;
using TFlex.Command;
using TFlex.Model;
using SelectionFilter = App.Selection.SelectionFilter;

namespace App.Commands
{
    public class SelectionFilterManager
    {
        private readonly IEntityRepository _repository;
        /// <summary>
        /// The constructor always replaces this string-table default with the name it is given.
        /// </summary>
        private string _name = StringTable.GetString31();
        /// <summary>
        /// Maps a slot number to its filter set; entries are added lazily by GetOrCreateSet.
        /// </summary>
        private readonly Dictionary<int, SelectionFilterSet> _filterSets = new Dictionary<int, SelectionFilterSet>();
        /// <summary>
        /// Saved states, which can belong to other managers; entries are matched by Name and Index.
        /// </summary>
        private readonly List<FilterMapping> _mappings = new List<FilterMapping>();

        public SelectionFilterManager(string name, IEntityRepository repository)
        {
            _name = name;
            _repository = repository;
        }

        public string Name => _name;

        public FilterMapping[] GetFilters()
        {
            // Returns a new array, so callers cannot add or remove mappings through it.
            return _mappings.ToArray();
        }

        public void ApplyFilter(int slot, ObjectType objectType, string toolTip, bool isActive)
        {
            SelectionFilterSet filterSet = GetOrCreateSet(slot);
            // If the slot's set already reports a filter for this type, the call does nothing and
            // the existing filter keeps its settings.
            if (filterSet == null || filterSet.ContainsType(objectType))
                return;

            // A resolver kind of -1 selects the object-type filter; any other kind selects the
            // geometry-type filter.
            SelectionFilter filter = (int)ObjectKindResolver.A(objectType) == -1
                ? ObjectTypeSelectionFilter.GetFilter(objectType)
                : GeometryTypeSelectionFilter.GetFilter(objectType);
            if (filter == null)
                return;

            filter.ToolTip = toolTip;
            filter.IsActive = isActive;
            // Stored state is applied after isActive, so a saved mapping overrides the caller's
            // default.
            ApplyStoredState(slot, filter);
            filterSet.Register(filter);
        }

        private void ApplyStoredState(int slot, SelectionFilter filter)
        {
            // Only the first mapping with this manager's name and this slot is used.
            FilterMapping mapping = _mappings.Find(item => item.Name == _name && item.Index == slot);
            if (mapping == null)
                return;

            foreach (ObjectDescriptor button in mapping.Buttons)
            {
                // Buttons without a label are matched by object type and labelled ones by filter
                // name; the first match sets IsActive and ends the search.
                if (string.IsNullOrEmpty(button.Label))
                {
                    if (filter.IsFor(button.ObjectType))
                    {
                        filter.IsActive = button.IsActive;
                        return;
                    }
                }
                else if (filter.MatchesName(button.Label))
                {
                    filter.IsActive = button.IsActive;
                    return;
                }
            }
        }

        public void ApplyNamedFilter(int slot, string name, string toolTip, bool isActive)
        {
            SelectionFilterSet filterSet = GetOrCreateSet(slot);
            if (filterSet == null || filterSet.ContainsName(name))
                return;

            // The name is looked up in the repository, and an unknown name adds nothing.
            FilterDescriptor descriptor = _repository.FindByName(name);
            if (descriptor == null)
                return;

            SelectionFilter filter = ToggleFilterSlot.Create(descriptor);
            if (filter == null)
                return;

            filter.ToolTip = toolTip;
            filter.IsActive = isActive;
            ApplyStoredState(slot, filter);
            filterSet.Register(filter);
        }

        public void SetFilters(FilterMapping[] mappings)
        {
            // Replaces the stored mappings rather than merging; filters already registered keep
            // their current state.
            _mappings.Clear();
            _mappings.AddRange(mappings);
        }

        /// <summary>
        /// An unseen slot gets a new DefaultFilterSlot that is stored, so later calls for that slot
        /// share the same set.
        /// </summary>
        private SelectionFilterSet GetOrCreateSet(int slot)
        {
            SelectionFilterSet filterSet;
            if (_filterSets.TryGetValue(slot, out filterSet))
                return filterSet;

            filterSet = new DefaultFilterSlot();
            _filterSets.Add(slot, filterSet);
            return filterSet;
        }

        internal void HandleButtonClick(int slot, SelectionFilterButtonClickEventArgs args, SelectionCommand command)
        {
            GetOrCreateSet(slot)?.HandleFilterClick(args, command);
        }

        public bool HandleSelect(int slot, SelectEventArgs args)
        {
            return GetOrCreateSet(slot).HandleSelect(args);
        }

        /// <summary>
        /// Copies each slot's filter states into its mapping, creating and appending a mapping for
        /// slots that have none, so a later GetFilters returns the current states.
        /// </summary>
        public void SyncFilters()
        {
            foreach (KeyValuePair<int, SelectionFilterSet> pair in _filterSets)
            {
                // This lookup matches by manager name and slot, like ApplyStoredState.
                FilterMapping mapping = _mappings.Find(item => item.Name == _name && item.Index == pair.Key);
                if (mapping == null)
                {
                    // The new mapping is added to the list so that the next sync finds it through
                    // Find.
                    mapping = FilterMapping.GetOrCreate(_name, pair.Key);
                    _mappings.Add(mapping);
                }

                if (mapping != null)
                {
                    foreach (SelectionFilter filter in pair.Value.GetItems())
                        mapping.Apply(filter);
                }
            }
        }

        public PickEventArgs HandleKey(int slot, KeyEventArgs args)
        {
            PickEventArgs result = null;
            SelectionFilterSet filterSet = GetOrCreateSet(slot);
            if (filterSet != null)
            {
                // The descriptor that the slot's set finds for the key's selected object is
                // wrapped together with the key args into the pick result.
                FilterDescriptor descriptor = filterSet.FindDescriptor(args.SelectedObject);
                result = new PickEventArgs(args, descriptor);
            }
            return result;
        }

        public void HandleCommand(int slot, SelectionCommand command)
        {
            // Subscribes the command to the slot's set, creating the set first if needed.
            GetOrCreateSet(slot)?.Subscribe(command);
        }
    }
}
