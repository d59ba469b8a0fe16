namespace k
{
    /// <summary>What the grating preset's binder holds for a field: B() the value it edits.</summary>
    public class BoundEntry
    {
        private readonly App.Commands.BindingEntry<App.Controls.WrappedControlBase, App.Controls.ItemBase> entry;

        public BoundEntry(App.Commands.BindingEntry<App.Controls.WrappedControlBase, App.Controls.ItemBase> entry)
        {
            this.entry = entry;
        }

        public object B() => entry.GetValue() is App.Controls.ParameterItem item ? new NumericValue(item) : (object)entry.GetValue();
    }
}
