using TFlex.Dialogs;

namespace AnchorPlate
{
    /// <summary>
    /// A text cell of a table row: a static text whose text can be changed (SetText).
    /// </summary>
    public class LabelItem : CellItem
    {
        private readonly StaticTextControl control;

        public LabelItem(string text)
        {
            control = new StaticTextControl(text, text);
        }

        public void SetText(string text) => control.Text = text;

        public override BaseControl GetControl() => control;
    }
}
