namespace k
{
    /// <summary>A value the grating preset's preview is given, under its name (a number or a text).</summary>
    public class NamedValue
    {
        public NamedValue(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }
    }
}
