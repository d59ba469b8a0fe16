using App.Controls;
using TFlex.Dialogs;

namespace a
{
    /// <summary>
    /// A table of 013's dialog tabs: 024's GridTable laid out at once with its column weights, row count and headers;
    /// A(rows) sets its rows, A() is its control.
    /// </summary>
    public class GroupBuilder : GridTable
    {
        private readonly DefaultBuilderBase builder;

        public GroupBuilder(DefaultBuilderBase builder, App.Commands.WeightCollection weights, int rowCount, params string[] headers)
        {
            this.builder = builder;
            Initialize(weights, rowCount, headers);
        }

        public void A(params ITableRow[] rows) => SetRows(rows);

        public BaseControl A() => GetControl();
    }
}
