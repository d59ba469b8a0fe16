namespace App.Extrusion
{
    /// <summary>A text value written into a fragment's variable (049's hole pattern).</summary>
    public class AttributeValue
    {
        private AttributeValue(string text)
        {
            Text = text;
        }

        public string Text { get; }

        public static explicit operator AttributeValue(string text) => new AttributeValue(text);
    }
}
