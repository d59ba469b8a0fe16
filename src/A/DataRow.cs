namespace A
{
    /// <summary>A value a railing dialog's preview shows: a variable of the preview document and its value (024's VariableEntry).</summary>
    public class DataRow : App.Commands.VariableEntry
    {
        public DataRow(string name, double value) : base(name, value)
        {
        }

        public DataRow(string name, string value) : base(name, value)
        {
        }
    }
}
