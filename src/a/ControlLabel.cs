namespace a
{
    /// <summary>A text cell of a preset panel's row: 024's TextLabelControl.</summary>
    public class ControlLabel : App.Controls.TextLabelControl, IControlItem
    {
        public ControlLabel(string text) : base(text)
        {
        }
    }
}
