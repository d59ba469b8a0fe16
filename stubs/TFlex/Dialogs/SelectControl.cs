// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;

namespace TFlex.Dialogs
{
    /// <summary>A list to pick one item from; it raises SelectedItemChanged when the selection changes.</summary>
    public class SelectControl : BaseControl
    {
        private int selectedIndex = -1;

        public SelectControlMode Mode { get; set; }

        public bool AllowListBoxMode { get; set; }

        public bool AllowRadioButtonMode { get; set; }

        public bool AllowToolBarMode { get; set; }

        public bool AllowWrapRadioButtonMode { get; set; }

        public bool AllowWrapToolBarMode { get; set; }

        public bool AllowComboBoxMode { get; set; }

        public Collection<SelectControlItem> Items { get; } = new Collection<SelectControlItem>();

        public event EventHandler<SelectControlItemChangedEventArgs> SelectedItemChanged;

        public int SelectedIndex
        {
            get => selectedIndex < Items.Count ? selectedIndex : -1;
            set
            {
                int index = value >= 0 && value < Items.Count ? value : -1;
                if (index == selectedIndex)
                    return;
                selectedIndex = index;
                SelectedItemChanged?.Invoke(this, new SelectControlItemChangedEventArgs(SelectedItem) { SelectedIndex = index });
            }
        }

        public SelectControlItem SelectedItem
        {
            get => SelectedIndex >= 0 ? Items[SelectedIndex] : null;
            set => SelectedIndex = Items.IndexOf(value);
        }

        public SelectControl()
        {
            lock (controls)
                controls.Add(new WeakReference<SelectControl>(this));
        }

        public SelectControl(string name, SelectControlMode mode) : base(name)
        {
            Mode = mode;
        }

        public bool ShowModeSwitchLink { get; set; } = true;

        private static readonly List<WeakReference<SelectControl>> controls = new List<WeakReference<SelectControl>>();

        /// <summary>The select control whose items hold the item (an item knows its control in the host).</summary>
        internal static SelectControl FindOwner(SelectControlItem item)
        {
            lock (controls)
            {
                controls.RemoveAll(r => !r.TryGetTarget(out _));
                foreach (WeakReference<SelectControl> reference in controls)
                    if (reference.TryGetTarget(out SelectControl control) && control.Items.Contains(item))
                        return control;
            }
            return null;
        }

        public SelectControl(string name) : base(name)
        {
        }
    
        public string HintText { get; set; }

        public string Label { get; set; }

        public LabelPosition LabelPosition { get; set; }

        /// <summary>The text shown while nothing is selected.</summary>
        public string PlaceholderText { get; set; }
}
}
