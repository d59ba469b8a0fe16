using App.Controls;

namespace a
{
    /// <summary>The caption cell of 013's option rows: 024's TextLabelControl.</summary>
    public class TargetBinding : TextLabelControl
    {
        public TargetBinding(string text) : base(text)
        {
        }
    }
}
