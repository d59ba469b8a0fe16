using System;
using System.Collections.Generic;
using TFlex.Dialogs;

namespace a
{
    /// <summary>
    /// A choice of the rod-connection panels: 024's SelectField (a pop-up list of the items, each value the item's
    /// tag) under the names the panels call it by.
    /// </summary>
    public class ChoiceCell<T> : App.Controls.SelectField<T>
    {
        public ChoiceCell(IDictionary<string, T> items, int selectedIndex, object tag) : base(items, selectedIndex, tag)
        {
        }

        public BaseControl A() => GetControl();

        public void A(EventHandler<SelectControlItemChangedEventArgs> handler) => SelectedItemChanged += handler;

        public void AddSelectionChanged(EventHandler<SelectControlItemChangedEventArgs> handler) => SelectedItemChanged += handler;

        public void AddChanged(EventHandler<SelectControlItemChangedEventArgs> handler) => SelectedItemChanged += handler;

        public event EventHandler<SelectControlItemChangedEventArgs> SelectedValueChanged
        {
            add => SelectedItemChanged += value;
            remove => SelectedItemChanged -= value;
        }

        public event EventHandler<SelectControlItemChangedEventArgs> ItemChanged
        {
            add => SelectedItemChanged += value;
            remove => SelectedItemChanged -= value;
        }

        public event EventHandler<SelectControlItemChangedEventArgs> SelectionChanged
        {
            add => SelectedItemChanged += value;
            remove => SelectedItemChanged -= value;
        }
    }
}
