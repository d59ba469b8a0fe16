namespace k
{
    /// <summary>A named choice of the grating preset (its template, its material): GetText() the name.</summary>
    public class FormatOption
    {
        private readonly string text;

        public FormatOption(string text)
        {
            this.text = text;
        }

        public string GetText() => text;

        public static explicit operator FormatOption(string text) => new FormatOption(text);
    }
}
