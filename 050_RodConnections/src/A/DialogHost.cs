namespace A
{
    /// <summary>A grid of dialog rows as the rod-connection panels hold it (024's GridTable; their ControlBuilder builds one).</summary>
    public class DialogHost : App.Controls.GridTable
    {
        public void A(params Part050.BindingEntry[] rows) => SetRows(rows);

        public void AddEntries(params Part050.BindingEntry[] rows) => SetRows(rows);

        public void SetEntries(params Part050.BindingEntry[] rows) => SetRows(rows);

        public void AddRange(params Part050.BindingEntry[] rows) => SetRows(rows);

        public void AddRows(params Part050.BindingEntry[] rows) => SetRows(rows);

        public void Add(params Part050.BindingEntry[] rows) => SetRows(rows);

        public TFlex.Dialogs.BaseControl A() => GetControl();

        public TFlex.Dialogs.BaseControl Build() => GetControl();
    }
}
