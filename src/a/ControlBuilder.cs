using App.Commands;
using TFlex.Dialogs;

namespace a
{
    /// <summary>
    /// A grid of dialog rows of the rod-connection panels: 024's GridTable (column weights, the number of rows, the
    /// column captions) under the names the panels call it by (its DialogHost's: A(rows) lays the rows in, A() is its control).
    /// </summary>
    public class ControlBuilder : A.DialogHost
    {
        public ControlBuilder(BuildContext context, WeightCollection widths, int rowCount, string[] headers)
        {
            Initialize(widths, rowCount, headers);
        }
    }
}
