namespace a
{
    /// <summary>A text cell of a preset panel's row (written for the build): 024's TextLabelControl.</summary>
    public class ControlLabel : App.Controls.TextLabelControl, IControlItem
    {
        public ControlLabel(string text) : base(text)
        {
        }
    }
}
