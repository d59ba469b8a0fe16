namespace F
{
    /// <summary>
    /// A text value to be written into a fragment's text variable (057's
    /// builders and 049's operations cast a string to it and hand it to their fragment writers, beside the Parameter
    /// they hand for a number).
    /// </summary>
    public struct AttributeValue
    {
        public AttributeValue(string text)
        {
            Text = text;
        }

        public string Text { get; }

        public static explicit operator AttributeValue(string text) => new AttributeValue(text);

        public override string ToString() => Text;
    }
}
