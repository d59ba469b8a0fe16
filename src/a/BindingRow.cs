using System.Collections.Generic;
using System.Linq;
using App.Commands;

namespace a
{
    /// <summary>A row of a railing dialog (label, hint, input): 024's TableRow; A()/GetEntries() its cells.</summary>
    public class BindingRow : App.Controls.TableRow, A.IFieldDescriptor
    {
        public BindingRow(IEnumerable<ControlBase> cells) : base(cells)
        {
        }

        public BindingRow(params A.BindingEntry[] cells) : base(cells.Cast<ControlBase>())
        {
        }

        public IEnumerable<ControlBase> A() => GetCells();

        public IEnumerable<ControlBase> GetEntries() => GetCells();
    }
}
