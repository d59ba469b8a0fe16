using TFlex.Dialogs;

namespace k
{
    /// <summary>A table of parameter rows of the grating preset's panels: 024's GridTable, made with its column ratios, row count and headers; A(rows) its rows, A() its control.</summary>
    public class ItemBindingSet : App.Controls.GridTable
    {
        public ItemBindingSet(RowFactory owner, App.Commands.WeightCollection ratios, int rowCount, string[] headers)
        {
            Initialize(ratios, rowCount, headers);
        }

        public void A(Binding[] rows) => SetRows(rows);

        public BaseControl A() => GetControl();
    }
}
