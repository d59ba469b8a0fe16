/*
 * Checks sizes before handing them to a table: the header count must match the width count before
 * initialization, and rows are rejected if any has a cell count other than the column count or if
 * there are more rows than the table holds.
 */
using System;
using System.Linq;
using App.Commands;
using TFlex.Dialogs;

namespace App.Controls
{
  public class ValidatedTable : IDialogControl
  {
    private readonly ITable _table;

    public BaseControl GetControl() => this._table.GetControl();

    public ValidatedTable(ITable table, WeightCollection widths, int rowCount, params string[] headers)
    {
      this._table = table;
      if (widths.Count() != headers.Length)
        throw new ArgumentException(Resources2.Labels.HeaderCountMismatch);

      table.Initialize(widths, rowCount, headers);
    }

    public void AddRows(params ITableRow[] rows)
    {
      if (rows.Any(row => row.GetCells().Count() != this._table.GetColumnCount()))
        throw new ArgumentException(Resources2.Labels.CellCountMismatch);

      if (rows.Length > this._table.GetRowCount())
        throw new ArgumentException(Resources2.Labels.TooManyRows);

      this._table.SetRows(rows);
    }
  }
}
