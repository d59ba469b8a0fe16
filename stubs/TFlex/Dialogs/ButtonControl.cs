// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex.Dialogs
{
    /// <summary>A push button; it raises Clicked when pressed.</summary>
    public class ButtonControl : BaseControl
    {
        public ButtonControl()
        {
        }

        public ButtonControl(string name) : base(name)
        {
        }

        public ButtonControl(string name, string text) : base(name)
        {
            Text = text;
        }

        public string Text { get; set; }

        public Icon Icon { get; set; }

        public event EventHandler<BaseEventArgs> Clicked;

    }
}
