using App.Commands;

namespace App.Controls
{
    /// <summary>
    /// A table of dialog rows under a header line, sized by column weights.
    /// </summary>
    public interface ITable : IDialogControl
    {
        int GetColumnCount();
        int GetRowCount();
        void Initialize(WeightCollection widths, int rowCount, params string[] headers);
        void SetRows(params ITableRow[] rows);
    }
}
