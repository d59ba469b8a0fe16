namespace A
{
    /// <summary>A grid of dialog rows as the rod-connection panels hold it (024's GridTable; their ControlBuilder builds one).</summary>
    public class DialogHost : App.Controls.GridTable
    {
        public void A(params Connections.BindingEntry[] rows) => SetRows(rows);

        public void AddEntries(params Connections.BindingEntry[] rows) => SetRows(rows);

        public void SetEntries(params Connections.BindingEntry[] rows) => SetRows(rows);

        public void AddRange(params Connections.BindingEntry[] rows) => SetRows(rows);

        public void AddRows(params Connections.BindingEntry[] rows) => SetRows(rows);

        public void Add(params Connections.BindingEntry[] rows) => SetRows(rows);

        public TFlex.Dialogs.BaseControl A() => GetControl();

        public TFlex.Dialogs.BaseControl Build() => GetControl();
    }
}
