// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Dialogs
{
    /// <summary>A text input; it raises ChangesApplied when the user applies the text, unless its events are suppressed.</summary>
    public class CompoundStringControl : BaseControl
    {
        public CompoundStringControl(string name) : base(name)
        {
        }

        public string Text { get; set; }

        /// <summary>Start and length of the selected part of the text.</summary>
        public int SelectionStart { get; private set; }

        public int SelectionLength { get; private set; }

        public event EventHandler<BaseEventArgs> ChangesApplied;

        public void SelectAll()
        {
            SelectionStart = 0;
            SelectionLength = Text?.Length ?? 0;
        }

    }
}
