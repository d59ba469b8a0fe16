using TFlex.Dialogs;

namespace ParameterDialogs.Layout
{
    /// <summary>
    /// A group of parameter rows under column headers: 024's GridTable, made with its column ratios, row count and
    /// headers; A(rows) puts the rows in, A() is its grid.
    /// </summary>
    public class ParameterGroup : App.Controls.GridTable
    {
        public ParameterGroup(GroupOwner owner, ColumnRatios ratios, int rowCount, string[] headers)
        {
            this.Initialize(ratios, rowCount, headers);
        }

        public void A(ParameterRow[] rows) => this.SetRows(rows);

        public BaseControl A() => this.GetControl();
    }
}
