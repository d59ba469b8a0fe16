using System.Collections.Generic;
using App.Commands;

namespace A.Connections
{
    /// <summary>A row of a rod-connection panel's grid: 024's TableRow (its cells shown, hidden, enabled as one).</summary>
    public class BindingEntry : App.Controls.TableRow
    {
        public BindingEntry(IEnumerable<ControlBase> cells) : base(cells)
        {
        }
    }
}
