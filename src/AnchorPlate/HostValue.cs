namespace AnchorPlate
{
    /// <summary>One value the form's help panel shows with its page (a name and a number).</summary>
    public class HostValue
    {
        public HostValue(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }
    }
}
