using A;
using App.Commands;

namespace a
{
    /// <summary>
    /// A preset panel's table: 024's GridTable, made with its column widths, row count and
    /// column headers; AddRows/A(rows) fill it, Build()/A() is its control.
    /// </summary>
    public class FormTable : ControlGroup
    {
        public FormTable(DefaultLayout layout, WeightCollection widths, int rowCount, params string[] headers)
        {
            Initialize(widths, rowCount, headers ?? new string[0]);
        }

        public void AddRows(IFormRow[] rows) => SetRows(rows);

        public void A(params IFormRow[] rows) => SetRows(rows);

        public TFlex.Dialogs.BaseControl Build() => GetControl();

        public new TFlex.Dialogs.BaseControl A() => GetControl();
    }
}
