using System;
using TFlex.Dialogs;

namespace j
{
    /// <summary>
    /// The name field of 013's tabs over the host's text control: a name applied there is handed on (A(handler));
    /// A() is its control, A(text) shows a name.
    /// </summary>
    public class NameEditor
    {
        private readonly CompoundStringControl control;
        private EventHandler<NameChangedEventArgs> nameChanged;

        public NameEditor(string label, object tag, Bootstrap.IResolver services)
        {
            control = new CompoundStringControl(label);
            control.ChangesApplied += (sender, args) => nameChanged?.Invoke(this, new NameChangedEventArgs(control.Text));
        }

        public BaseControl A() => control;

        public void A(EventHandler<NameChangedEventArgs> handler) => nameChanged += handler;

        public void A(string text) => control.Text = text;
    }
}
