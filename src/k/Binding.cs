using System.Collections.Generic;

namespace k
{
    /// <summary>A row of the grating preset's parameter tables: 024's TableRow.</summary>
    public class Binding : App.Controls.TableRow
    {
        public Binding(IEnumerable<App.Commands.ControlBase> cells) : base(cells)
        {
        }
    }
}
