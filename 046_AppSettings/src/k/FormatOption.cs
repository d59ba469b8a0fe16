namespace k
{
    /// <summary>A named choice of the grating preset (its template, its material): B() the name.</summary>
    public class FormatOption
    {
        private readonly string text;

        public FormatOption(string text)
        {
            this.text = text;
        }

        public string B() => text;

        public static explicit operator FormatOption(string text) => new FormatOption(text);
    }
}
