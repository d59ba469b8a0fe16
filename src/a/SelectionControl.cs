using System.Collections.Generic;

namespace a
{
    /// <summary>A choice cell of a preset panel's row: 024's SelectField (named items, the chosen index, a tag).</summary>
    public class SelectionControl<T> : App.Controls.SelectField<T>, IControlItem
    {
        public SelectionControl(IDictionary<string, T> items, int index, object tag = null) : base(items, index, tag)
        {
        }

        public void AddSelectionChanged(System.EventHandler<TFlex.Dialogs.SelectControlItemChangedEventArgs> handler) => SelectedItemChanged += handler;

        public void SetSelectedItem(object tag) => SelectByTag(tag);
    }
}
