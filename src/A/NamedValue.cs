namespace A
{
    /// <summary>The tag of a railing dialog field: its name (A()/GetName()/GetText()), what the preview highlights.</summary>
    public class NamedValue
    {
        private readonly string name;

        public NamedValue(string name)
        {
            this.name = name;
        }

        public string A() => name;

        public string GetName() => name;

        public string GetText() => name;
    }
}
