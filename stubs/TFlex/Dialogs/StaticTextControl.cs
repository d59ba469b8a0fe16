// Stand-in of the CAD host's API (see README).

namespace TFlex.Dialogs
{
    /// <summary>A text label.</summary>
    public class StaticTextControl : BaseControl
    {
        public string Text { get; set; }

        public StaticTextControl()
        {
        }

        public StaticTextControl(string name, string text) : base(name)
        {
            Text = text;
        }

        public StaticTextControl(string name) : base(name)
        {
        }

        public string HintText { get; set; }

        public Icon Icon { get; set; }

        public HorizontalAlignment TextAlignment { get; set; }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public bool IsReadOnly { get; set; }
    }
}
