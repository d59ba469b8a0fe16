using System.Collections.Generic;

namespace k
{
    /// <summary>A parameter row of the grating preset's tables (caption, unit text and field), as its binder makes it.</summary>
    public class BindingEntry : Binding
    {
        public BindingEntry(IEnumerable<App.Commands.ControlBase> cells) : base(cells)
        {
        }
    }
}
