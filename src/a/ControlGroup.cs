using System.Linq;
using App.Commands;
using TFlex.Dialogs;

namespace a
{
    /// <summary>
    /// The rows of a railing dialog laid out in columns: 024's GridTable (column weights, row count, headers);
    /// A(rows)/AddRows lays the rows out, A()/GetControl() the grid to place.
    /// </summary>
    /// 009's preset tables (FormTable) are ControlGroups too, their control read as Control.
    public class ControlGroup : App.Controls.GridTable
    {
        protected ControlGroup()
        {
        }

        public ControlGroup(ControlFactory factory, WeightCollection widths, int rowCount, string[] headers)
        {
            Initialize(widths, rowCount, headers);
        }

        public void A(A.IFieldDescriptor[] rows) => SetRows(rows.Cast<App.Controls.ITableRow>().ToArray());

        public void AddRows(A.IFieldDescriptor[] rows) => A(rows);

        public BaseControl A() => GetControl();

        public BaseControl Control => GetControl();
    }
}
