namespace ParameterDialogs.Layout
{
    /// <summary>
    /// The tag of a parameter field: A() the name the layout drawing highlights while the field is edited, a() its
    /// position in its group (A(index) sets it).
    /// </summary>
    public class ControlTag
    {
        private readonly string name;
        private int index;

        public ControlTag(string name)
        {
            this.name = name;
        }

        public string A() => this.name;

        public int a() => this.index;

        public void A(int value) => this.index = value;
    }
}
