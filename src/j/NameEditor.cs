using System;
using TFlex.Dialogs;

namespace j
{
    /// <summary>
    /// The name field of 013's tabs over the host's text control: a name applied there is handed on (AddNameChangedHandler(handler));
    /// GetControl() is its control, SetText(text) shows a name.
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

        public BaseControl GetControl() => control;

        public void AddNameChangedHandler(EventHandler<NameChangedEventArgs> handler) => nameChanged += handler;

        public void SetText(string text) => control.Text = text;
    }
}
