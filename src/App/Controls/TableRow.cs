/*
 * Groups the cell controls of one table row so they can be shown, hidden, enabled or disabled
 * together; showing and hiding raise Changed after every cell is updated, while enabling and
 * disabling raise nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Commands;

namespace App.Controls
{
  public class TableRow : ITableRow
  {
    public IEnumerable<ControlBase> GetCells() => _cells;

    private List<ControlBase> _cells;

    protected void SetCells(IEnumerable<ControlBase> values)
    {
      this._cells = values.ToList();
    }

    public event EventHandler Changed;

    public TableRow(IEnumerable<ControlBase> cells)
    {
      _cells = cells.ToList();
    }

    public TableRow(params ControlBase[] cells) : this((IEnumerable<ControlBase>)cells)
    {
    }

    /// <summary>
    /// Both checks read the cells' enabled and visible states, and both return true for a row with
    /// no cells.
    /// </summary>
    public bool AllCellsValid() => this._cells.All(t => t.IsEnabled());
    public bool AllCellsComplete() => this._cells.All(t => t.IsVisible());

    public void Show()
    {
      _cells.ForEach(t => t.Show());
      Changed?.Invoke(this, EventArgs.Empty);
    }

    public void Hide()
    {
      _cells.ForEach(t => t.Hide());
      Changed?.Invoke(this, EventArgs.Empty);
    }

    public void Enable()
    {
      _cells.ForEach(t => t.Enable());
    }

    public void Disable()
    {
      _cells.ForEach(t => t.Disable());
    }
  }
}
