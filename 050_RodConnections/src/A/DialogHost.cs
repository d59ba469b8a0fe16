namespace A
{
    /// <summary>A grid of dialog rows as the rod-connection panels hold it (024's GridTable; their ControlBuilder builds one).</summary>
    public class DialogHost : App.Controls.GridTable
    {
        public void A(params BindingEntry[] rows) => SetRows(rows);

        public void AddEntries(params BindingEntry[] rows) => SetRows(rows);

        public void SetEntries(params BindingEntry[] rows) => SetRows(rows);

        public void AddRange(params BindingEntry[] rows) => SetRows(rows);

        public void AddRows(params BindingEntry[] rows) => SetRows(rows);

        public void Add(params BindingEntry[] rows) => SetRows(rows);

        public TFlex.Dialogs.BaseControl A() => GetControl();

        public TFlex.Dialogs.BaseControl Build() => GetControl();
    }
}
