using System.Collections.Generic;
using System.Linq;

namespace ParameterDialogs.Layout
{
    /// <summary>The cells of a parameter row shown, hidden, enabled or disabled together: 024's TableRow (b Show, C Hide, c Enable, D Disable).</summary>
    public class ControlSet : App.Controls.TableRow
    {
        public ControlSet(IEnumerable<ControlItem> cells) : base(cells.Cast<App.Commands.ControlBase>())
        {
        }

        public IEnumerable<ControlItem> A() => this.GetCells().OfType<ControlItem>();

        public void b() => this.Show();

        public void C() => this.Hide();

        public void c() => this.Enable();

        public void D() => this.Disable();
    }
}
