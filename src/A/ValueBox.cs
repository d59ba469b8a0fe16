namespace A
{
    /// <summary>The text a text row of a railing dialog holds: 024's TextItem (A() its text).</summary>
    public class ValueBox : App.Controls.TextItem
    {
        public ValueBox(string text) : base(text)
        {
        }

        public string A() => GetText();
    }
}
