using System;
using TFlex.Dialogs;

namespace F
{
    /// <summary>
    /// The header of a railing properties window: the railing's name in a text input. SetText(text) shows a name (the
    /// program's, not handed on); a name the user applies is handed to the AddRenamedHandler(handler) subscribers (the windows relay it
    /// as the railing renamed); A() gives the text shown.
    /// </summary>
    public class HeaderPanel
    {
        private readonly CompoundStringControl input = new CompoundStringControl(nameof(HeaderPanel));
        private EventHandler renamed;

        public HeaderPanel()
        {
            input.ChangesApplied += (sender, e) => renamed?.Invoke(this, EventArgs.Empty);
        }

        public void AddRenamedHandler(EventHandler handler) => renamed += handler;

        public void SetText(string text) => input.Text = text;

    }
}
