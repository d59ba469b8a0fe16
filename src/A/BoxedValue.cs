namespace A
{
    /// <summary>The tag a rod-connection panel's field carries: the name of the value it edits (040's twin: Layout.ControlTag).</summary>
    public class BoxedValue
    {
        private readonly string name;

        public BoxedValue(string name)
        {
            this.name = name;
        }

        public string A() => name;

        public string GetKey() => name;

        public override string ToString() => name;
    }
}
