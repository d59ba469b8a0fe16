/*
 * Item stored in a text box's entry. RegisterText seeds it, and OnTextChanged keeps it equal to
 * the box's text.
 */
using App.Commands;

namespace App.Controls
{
    public class TextItem : ItemBase
    {
        private string text;

        public TextItem(string text)
        {
            this.SetText(text);
        }

        public string GetText()
        {
            return this.text;
        }

        public void SetText(string text)
        {
            this.text = text;
        }
    }
}
