namespace a
{
    /// <summary>A text cell of a railing dialog row: 024's TextLabelControl (A(text)/SetHint set its text).</summary>
    public class ItemLabel : App.Controls.TextLabelControl, A.BindingEntry
    {
        public ItemLabel(string text) : base(text)
        {
        }

        public void A(string text) => SetText(text);

        public void SetHint(string text) => SetText(text);
    }
}
