namespace ParameterDialogs
{
    /// <summary>A named option of the bolt-layout drawing (its name and its value).</summary>
    public class BoltSizeOption
    {
        public BoltSizeOption(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }

        public string Name { get; }

        public string Value { get; }
    }
}
