using TFlex.Dialogs;

namespace ParameterDialogs.Layout
{
    /// <summary>A text cell of a parameter row: 024's TextLabelControl.</summary>
    public class TextCell : App.Controls.TextLabelControl, ControlItem
    {
        public TextCell(string text) : base(text)
        {
        }

        public BaseControl A() => this.GetControl();
    }
}
