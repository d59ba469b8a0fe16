using System.Collections.Generic;
using App.Commands;

namespace App.Controls
{
    /// <summary>
    /// A dialog row: its cells, one per table column, and its state as a group.
    /// </summary>
    public interface ITableRow : IControlState
    {
        IEnumerable<ControlBase> GetCells();
    }
}
