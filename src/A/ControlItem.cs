namespace A
{
    /// <summary>A value given to a preview model's variable (024's VariableEntry: a name and a number or a text).</summary>
    public class ControlItem : App.Commands.VariableEntry
    {
        public ControlItem(string name, double value) : base(name, value)
        {
        }

        public ControlItem(string name, string value) : base(name, value)
        {
        }
    }
}
