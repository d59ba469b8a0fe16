using System.Collections.Generic;

namespace a
{
    /// <summary>
    /// A row of a preset panel's table: 024's TableRow, built from its cells (an
    /// indent or caption, a label, an input).
    /// </summary>
    public class FormRow : App.Controls.TableRow, A.IFormRow
    {
        public FormRow(IControlItem[] cells)
            : base((IEnumerable<App.Commands.ControlBase>)cells)
        {
        }

        public FormRow(IControlItem caption, IControlItem label, IControlItem input)
            : this(new[] { caption, label, input })
        {
        }

        /// <summary>Sets the row's cells (a row made empty gets them after its fields are set).</summary>
        public void A(IEnumerable<IControlItem> cells) => SetCells(cells);
    }
}
